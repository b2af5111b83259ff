/*
 * Signs and finalizes one FEFactura record that the select accepts, namely state PE, or state ER
 * together with one of a listed set of error texts. execute or executeSubmit stores the three key
 * values, initialize wires the result buffers to the cursors defined in procesarcfe__default, and
 * executePrivate does the work. It reads the row under an update lock and checks the issuer RUC
 * and the data. It then builds the CFE XML with a builder chosen by document type, assigns or
 * reuses CAE data, signs the XML in S11300 and validates it against an XSD. Finally it derives the
 * hash, the QR link, the adenda XML and the QR image path. Every processed outcome ends in one
 * UPDATE of the same row, cleanup commits it, and the resulting state code goes back through the
 * out parameter.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Utils;
using GeneXus.Web;
using GeneXus.Reorg;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Web.Security;
namespace GeneXus.Programs
{
   /// <summary>
   /// GeneXus procedure object. The A-prefixed fields hold FEFactura column values, each paired
   /// with an n-prefixed flag that is true when the column is NULL. AV-prefixed fields are working
   /// variables, and GXt_ fields are temporaries that receive out parameters from called
   /// procedures.
   /// </summary>
   public class procesarcfe : GXProcedure
   {
      /// <summary>
      /// Used when the procedure runs as the main program. It builds its own context, loads the
      /// data stores and sets IsMain, so cleanup later also closes the connections this instance
      /// opened.
      /// </summary>
      public procesarcfe( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         // Kept so the smart cache of the default store can be told that FEFactura changed after
         // the UPDATE.
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Classic");
      }

      /// <summary>
      /// Used when another object calls this one. The caller's context, and so its connection and
      /// transaction, is shared, and IsMain stays false so cleanup leaves the connections open.
      /// </summary>
      public procesarcfe( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// Synchronous entry. It stores the company id, registration date and header id that identify
      /// the FEFactura row and clears the result. initialize must run before executePrivate because
      /// the cursors and buffers do not exist until then. The state code is returned and stays
      /// empty when the loop body never runs.
      /// </summary>
      public void execute( long aP0_empresaId ,
                           DateTime aP1_FEFechaAlta ,
                           long aP2_FECabId ,
                           out string aP3_FECabEstadoFactura )
      {
         this.AV8empresaId = aP0_empresaId;
         this.AV9FEFechaAlta = aP1_FEFechaAlta;
         this.AV10FECabId = aP2_FECabId;
         this.AV32FECabEstadoFactura = "" ;
         initialize();
         executePrivate();
         aP3_FECabEstadoFactura=this.AV32FECabEstadoFactura;
      }

      /// <summary>
      /// Function-style wrapper over execute for callers that want the state code as a return
      /// value. The out argument lands in the aP3_FECabEstadoFactura field, and the same value is
      /// read back from AV32FECabEstadoFactura.
      /// </summary>
      public string executeUdp( long aP0_empresaId ,
                                DateTime aP1_FEFechaAlta ,
                                long aP2_FECabId )
      {
         execute(aP0_empresaId, aP1_FEFechaAlta, aP2_FECabId, out aP3_FECabEstadoFactura);
         return AV32FECabEstadoFactura ;
      }

      /// <summary>
      /// Asynchronous entry. A fresh instance built with the parameterless constructor (so IsMain
      /// is true and it owns its connections) receives the keys and copies the submit configuration
      /// from this context. It is initialized here on the calling thread and then queued to a
      /// thread-pool thread through executePrivateCatch.
      /// </summary>
      public void executeSubmit( long aP0_empresaId ,
                                 DateTime aP1_FEFechaAlta ,
                                 long aP2_FECabId ,
                                 out string aP3_FECabEstadoFactura )
      {
         procesarcfe objprocesarcfe;
         objprocesarcfe = new procesarcfe();
         objprocesarcfe.AV8empresaId = aP0_empresaId;
         objprocesarcfe.AV9FEFechaAlta = aP1_FEFechaAlta;
         objprocesarcfe.AV10FECabId = aP2_FECabId;
         objprocesarcfe.AV32FECabEstadoFactura = "" ;
         // The new instance has its own context, so the submit settings of the calling context are
         // copied into it before initialize creates the data store provider on that context.
         objprocesarcfe.context.SetSubmitInitialConfig(context);
         objprocesarcfe.initialize();
         // The queued instance travels as the callback state. The out value below is read from
         // this instance's AV32FECabEstadoFactura, not from the queued one.
         System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback( executePrivateCatch ), objprocesarcfe) ;
         aP3_FECabEstadoFactura=this.AV32FECabEstadoFactura;
      }

      /// <summary>
      /// Thread-pool callback. stateInfo is the queued procesarcfe instance, and any exception from
      /// its run is logged before being thrown again on the pool thread.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((procesarcfe)stateInfo).executePrivate();
         }
         catch ( System.Exception e )
         {
            // Written to the event log under the Design source, so the failure is recorded even
            // though no caller waits on this thread.
            GXUtil.SaveToEventLog( "Design", e);
            throw e;
         }
      }

      /// <summary>
      /// Main flow. Cursor 0 selects the row by its three keys under an update lock, and the loop
      /// ends with an unconditional break, so at most one row is handled per call. Each path
      /// assigns a state (FS, AE or ER) and error text to the working copy of the row. A single
      /// UPDATE through cursor 1 then writes every column back before cleanup commits.
      /// </summary>
      void executePrivate( )
      {
         /* Using cursor P00072 */
         pr_default.execute(0, new Object[] {AV8empresaId, AV9FEFechaAlta, AV10FECabId});
         // Select parameters go in the order of prmP00072: company, date, header id. If the status
         // is already 101 right after the select, nothing is updated and the returned state stays
         // empty.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // Copies the fetched row from the one-element buffers that getResults fills into the
            // working fields. Each value stays paired with its null flag, so the final UPDATE
            // writes NULL wherever a flag is true.
            A103FECabEstadoFactura = P00072_A103FECabEstadoFactura[0];
            n103FECabEstadoFactura = P00072_n103FECabEstadoFactura[0];
            A3FECabId = P00072_A3FECabId[0];
            A2FEFechaAlta = P00072_A2FEFechaAlta[0];
            A1EmpresaId = P00072_A1EmpresaId[0];
            A316FEQRImageType = P00072_A316FEQRImageType[0];
            n316FEQRImageType = P00072_n316FEQRImageType[0];
            A315FEQRImageName = P00072_A315FEQRImageName[0];
            n315FEQRImageName = P00072_n315FEQRImageName[0];
            A224FECabAptaResumen = P00072_A224FECabAptaResumen[0];
            n224FECabAptaResumen = P00072_n224FECabAptaResumen[0];
            A225FECabSuperaTope = P00072_A225FECabSuperaTope[0];
            n225FECabSuperaTope = P00072_n225FECabSuperaTope[0];
            A4FEIDDocTipoCFE = P00072_A4FEIDDocTipoCFE[0];
            n4FEIDDocTipoCFE = P00072_n4FEIDDocTipoCFE[0];
            A14FEEMIRUCEmisor = P00072_A14FEEMIRUCEmisor[0];
            n14FEEMIRUCEmisor = P00072_n14FEEMIRUCEmisor[0];
            A154FEError = P00072_A154FEError[0];
            n154FEError = P00072_n154FEError[0];
            A104FECabFechaResumen = P00072_A104FECabFechaResumen[0];
            n104FECabFechaResumen = P00072_n104FECabFechaResumen[0];
            A5FEIDDocSerie = P00072_A5FEIDDocSerie[0];
            n5FEIDDocSerie = P00072_n5FEIDDocSerie[0];
            A6FEIDDocNro = P00072_A6FEIDDocNro[0];
            n6FEIDDocNro = P00072_n6FEIDDocNro[0];
            A107FECAENA = P00072_A107FECAENA[0];
            n107FECAENA = P00072_n107FECAENA[0];
            A105FECAEDnro = P00072_A105FECAEDnro[0];
            n105FECAEDnro = P00072_n105FECAEDnro[0];
            A106FECAEHnro = P00072_A106FECAEHnro[0];
            n106FECAEHnro = P00072_n106FECAEHnro[0];
            A108FECAEFA = P00072_A108FECAEFA[0];
            n108FECAEFA = P00072_n108FECAEFA[0];
            A109FECAEFVD = P00072_A109FECAEFVD[0];
            n109FECAEFVD = P00072_n109FECAEFVD[0];
            A102FECabTmstFirma = P00072_A102FECabTmstFirma[0];
            n102FECabTmstFirma = P00072_n102FECabTmstFirma[0];
            A27FERECDocRecep = P00072_A27FERECDocRecep[0];
            n27FERECDocRecep = P00072_n27FERECDocRecep[0];
            A232FEEstadoEntreEmpresas = P00072_A232FEEstadoEntreEmpresas[0];
            n232FEEstadoEntreEmpresas = P00072_n232FEEstadoEntreEmpresas[0];
            A180FECorreoReceptor = P00072_A180FECorreoReceptor[0];
            n180FECorreoReceptor = P00072_n180FECorreoReceptor[0];
            A42FETOTMntNetoIVAOtra = P00072_A42FETOTMntNetoIVAOtra[0];
            n42FETOTMntNetoIVAOtra = P00072_n42FETOTMntNetoIVAOtra[0];
            A41FETOTMntNetoIVATasaBasica = P00072_A41FETOTMntNetoIVATasaBasica[0];
            n41FETOTMntNetoIVATasaBasica = P00072_n41FETOTMntNetoIVATasaBasica[0];
            A40FETOTMntNetoIvaTasaMin = P00072_A40FETOTMntNetoIvaTasaMin[0];
            n40FETOTMntNetoIvaTasaMin = P00072_n40FETOTMntNetoIvaTasaMin[0];
            A39FETOTMntIVaenSusp = P00072_A39FETOTMntIVaenSusp[0];
            n39FETOTMntIVaenSusp = P00072_n39FETOTMntIVaenSusp[0];
            A38FETOTMntImpuestoPerc = P00072_A38FETOTMntImpuestoPerc[0];
            n38FETOTMntImpuestoPerc = P00072_n38FETOTMntImpuestoPerc[0];
            A37FETOTMntExpoyAsim = P00072_A37FETOTMntExpoyAsim[0];
            n37FETOTMntExpoyAsim = P00072_n37FETOTMntExpoyAsim[0];
            A36FETOTMntNoGrv = P00072_A36FETOTMntNoGrv[0];
            n36FETOTMntNoGrv = P00072_n36FETOTMntNoGrv[0];
            A35FETOTTpoCambio = P00072_A35FETOTTpoCambio[0];
            n35FETOTTpoCambio = P00072_n35FETOTTpoCambio[0];
            A34FETOTTpoMoneda = P00072_A34FETOTTpoMoneda[0];
            n34FETOTTpoMoneda = P00072_n34FETOTTpoMoneda[0];
            A7FEIDDocFchEmis = P00072_A7FEIDDocFchEmis[0];
            n7FEIDDocFchEmis = P00072_n7FEIDDocFchEmis[0];
            A156FEXMLFirmadoSinSobre = P00072_A156FEXMLFirmadoSinSobre[0];
            n156FEXMLFirmadoSinSobre = P00072_n156FEXMLFirmadoSinSobre[0];
            A231FEHash = P00072_A231FEHash[0];
            n231FEHash = P00072_n231FEHash[0];
            A48FETOTMntTotal = P00072_A48FETOTMntTotal[0];
            n48FETOTMntTotal = P00072_n48FETOTMntTotal[0];
            A259FEQRLink = P00072_A259FEQRLink[0];
            n259FEQRLink = P00072_n259FEQRLink[0];
            A179FEAdenda = P00072_A179FEAdenda[0];
            n179FEAdenda = P00072_n179FEAdenda[0];
            A209FEXMLFirmadoSinSobreAdenda = P00072_A209FEXMLFirmadoSinSobreAdenda[0];
            n209FEXMLFirmadoSinSobreAdenda = P00072_n209FEXMLFirmadoSinSobreAdenda[0];
            A314FEQRImage = P00072_A314FEQRImage[0];
            n314FEQRImage = P00072_n314FEQRImage[0];
            // Both flags are recomputed on every run. SuperaTope becomes true only in the e-ticket
            // amount check further down, and AptaResumen only when the final state is AE.
            A224FECabAptaResumen = false;
            n224FECabAptaResumen = false;
            A225FECabSuperaTope = false;
            n225FECabSuperaTope = false;
            // The document type drives every later branch: which builder runs, whether a new CAE
            // is requested (below 200) or existing data is reused, and which part of the CFE
            // structure is stamped.
            AV30FEIDDocTipoCFE = A4FEIDDocTipoCFE;
            // One server timestamp is taken and reused everywhere. It becomes the signing
            // timestamp in the XML and the stored FECabTmstFirma. Its date part serves as the CAE
            // request date, the summary date and the QR link date, so all of them agree.
            AV24FechaHoraActual = DateTimeUtil.ServerNow( context, "DEFAULT");
            // The date is rebuilt from the year, month and day of the same timestamp, which drops
            // the time of day.
            AV23fechaActual = context.localUtil.YMDToD( DateTimeUtil.Year( AV24FechaHoraActual), DateTimeUtil.Month( AV24FechaHoraActual), DateTimeUtil.Day( AV24FechaHoraActual));
            // The company's RUC comes back through GXt_int1 and is then copied into
            // AV20FEEMIRUCEmisor.
            GXt_int1 = AV20FEEMIRUCEmisor;
            new prcgetruc(context ).execute(  AV8empresaId, out  GXt_int1) ;
            AV20FEEMIRUCEmisor = GXt_int1;
            // A zero RUC on the row counts as unset: it is filled from the company and the
            // detailed data check is skipped. A different non-zero RUC is rejected without calling
            // prcvalidadatos. Only a matching RUC goes on to prcvalidadatos.
            if ( 0 == A14FEEMIRUCEmisor )
            {
               A14FEEMIRUCEmisor = AV20FEEMIRUCEmisor;
               n14FEEMIRUCEmisor = false;
               AV36datosOk = true;
            }
            else if ( A14FEEMIRUCEmisor != AV20FEEMIRUCEmisor )
            {
               // Mismatch path: state ER, the message is kept, and FECabFechaResumen is written as
               // NULL because its null flag ends true after the MinValue assignment.
               AV35FEError = "No coincide RUC de Factura de entrada con RUC Emisor";
               AV36datosOk = false;
               A103FECabEstadoFactura = "ER";
               n103FECabEstadoFactura = false;
               A154FEError = AV35FEError;
               n154FEError = false;
               A104FECabFechaResumen = DateTime.MinValue;
               n104FECabFechaResumen = false;
               n104FECabFechaResumen = true;
            }
            else
            {
               // prcvalidadatos returns its message in AV35FEError and a failure flag. datosOk is
               // the negation of that flag, and AV40error keeps the flag itself, which later also
               // gates the schema check and the success branch.
               AV36datosOk = true;
               GXt_boolean2 = AV40error;
               new prcvalidadatos(context ).execute(  AV8empresaId,  AV9FEFechaAlta,  AV10FECabId, out  AV35FEError, out  GXt_boolean2) ;
               AV40error = GXt_boolean2;
               AV36datosOk = !AV40error;
            }
            // When datosOk is false, the final else branch records state ER with a prefixed
            // message, and no XML, hash, QR link or image is produced.
            if ( AV36datosOk )
            {
               // The certificate name is read here and used by S11300 to find the signing
               // certificate.
               GXt_char3 = AV37CertName;
               new prcgetcertname(context ).execute(  AV8empresaId, out  GXt_char3) ;
               AV37CertName = GXt_char3;
               // Each range of types picks the builder that turns the stored row into
               // AV22cfe_dgi_gub_uyCFEDefType and sets one of the four kind flags. The eticket
               // flag later triggers the amount check, and the eremito and eresguardo flags force
               // state AE. A type matching no range leaves the structure as created in initialize.
               if ( ( ( ( AV30FEIDDocTipoCFE >= 101 ) && ( AV30FEIDDocTipoCFE <= 103 ) ) ) || ( ( ( AV30FEIDDocTipoCFE >= 201 ) && ( AV30FEIDDocTipoCFE <= 203 ) ) ) )
               {
                  AV44eticket = true;
                  new facturabdaetckxml(context ).execute(  AV8empresaId,  AV9FEFechaAlta,  AV10FECabId, out  AV22cfe_dgi_gub_uyCFEDefType) ;
               }
               else if ( ( ( ( AV30FEIDDocTipoCFE >= 111 ) && ( AV30FEIDDocTipoCFE <= 113 ) ) ) || ( ( ( AV30FEIDDocTipoCFE >= 211 ) && ( AV30FEIDDocTipoCFE <= 213 ) ) ) )
               {
                  AV45efactura = true;
                  new facturabdaefactxml(context ).execute(  AV8empresaId,  AV9FEFechaAlta,  AV10FECabId, out  AV22cfe_dgi_gub_uyCFEDefType) ;
               }
               else if ( ( ( ( AV30FEIDDocTipoCFE >= 121 ) && ( AV30FEIDDocTipoCFE <= 123 ) ) ) || ( ( ( AV30FEIDDocTipoCFE >= 221 ) && ( AV30FEIDDocTipoCFE <= 223 ) ) ) )
               {
                  AV45efactura = true;
                  new facturabdaefact_expxml(context ).execute(  AV8empresaId,  AV9FEFechaAlta,  AV10FECabId, out  AV22cfe_dgi_gub_uyCFEDefType) ;
               }
               else if ( ( AV30FEIDDocTipoCFE == 181 ) || ( AV30FEIDDocTipoCFE == 281 ) )
               {
                  AV46eremito = true;
                  new facturabdaeremxml(context ).execute(  AV8empresaId,  AV9FEFechaAlta,  AV10FECabId, out  AV22cfe_dgi_gub_uyCFEDefType) ;
               }
               else if ( ( AV30FEIDDocTipoCFE == 124 ) || ( AV30FEIDDocTipoCFE == 224 ) )
               {
                  AV46eremito = true;
                  new facturabdaerem_expxml(context ).execute(  AV8empresaId,  AV9FEFechaAlta,  AV10FECabId, out  AV22cfe_dgi_gub_uyCFEDefType) ;
               }
               else if ( ( AV30FEIDDocTipoCFE == 182 ) || ( AV30FEIDDocTipoCFE == 282 ) )
               {
                  AV47eresguardo = true;
                  new facturabdaeresgxml(context ).execute(  AV8empresaId,  AV9FEFechaAlta,  AV10FECabId, out  AV22cfe_dgi_gub_uyCFEDefType) ;
               }
               // The schema version comes from the CFEVer parameter and is set after building, so
               // it replaces whatever the builder put there. The same trimmed value goes into the
               // root element built for the second schema check.
               GXt_char3 = "";
               new prcgetparm(context ).execute(  "CFEVer", out  GXt_char3) ;
               AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Version = GXt_char3;
               // Below 200, prcdamecae supplies CAE data for today's date together with a new
               // serie and number, and these are copied into the row so the UPDATE saves them.
               // From 200 upward, the serie and number already on the row are kept.
               if ( AV30FEIDDocTipoCFE < 200 )
               {
                  GXt_boolean2 = AV13CAEOK;
                  // The time is reset to midnight, so the CAE lookup receives a pure date.
                  GXt_dtime4 = DateTimeUtil.ResetTime( AV23fechaActual ) ;
                  new prcdamecae(context ).execute(  A1EmpresaId,  A4FEIDDocTipoCFE,  GXt_dtime4, out  AV14CAEFA, out  AV15CAEFVD, out  AV16CAEDNro, out  AV17CAEHNro, out  AV18CAENA, out  AV19FEIDDocSerie, out  AV21FEIDDocNro, out  GXt_boolean2) ;
                  AV13CAEOK = GXt_boolean2;
                  A5FEIDDocSerie = AV19FEIDDocSerie;
                  n5FEIDDocSerie = false;
                  A6FEIDDocNro = AV21FEIDDocNro;
                  n6FEIDDocNro = false;
               }
               else
               {
                  // prcdatoscae looks up CAE data for the row's existing serie and number. If it
                  // reports failure, the CAE values already stored on the row are used instead.
                  // CAEOK is then forced true, so types from 200 upward never reach the no-CAE
                  // branch.
                  GXt_boolean2 = AV13CAEOK;
                  new prcdatoscae(context ).execute(  A1EmpresaId,  A4FEIDDocTipoCFE,  A5FEIDDocSerie,  A6FEIDDocNro, out  AV14CAEFA, out  AV15CAEFVD, out  AV16CAEDNro, out  AV17CAEHNro, out  AV18CAENA, out  GXt_boolean2) ;
                  AV13CAEOK = GXt_boolean2;
                  AV21FEIDDocNro = A6FEIDDocNro;
                  AV19FEIDDocSerie = A5FEIDDocSerie;
                  if ( ! AV13CAEOK )
                  {
                     AV18CAENA = A107FECAENA;
                     AV16CAEDNro = A105FECAEDnro;
                     AV17CAEHNro = A106FECAEHnro;
                     AV14CAEFA = A108FECAEFA;
                     AV15CAEFVD = A109FECAEFVD;
                  }
                  AV13CAEOK = true;
               }
               // CAEOK can be false only for types below 200, when prcdamecae had no CAE to give.
               // That case skips signing and goes to the else branch with state ER.
               if ( AV13CAEOK )
               {
                  // The four branches differ only in which part of the structure they stamp (Etck,
                  // Efact, Erem or Eresg). Each writes the number, serie, type, signing timestamp,
                  // CAE id and range, and the CAE expiry date with its time reset. Types 121 to
                  // 124 and 221 to 224 match none of these branches, so their XML keeps the values
                  // their builders set.
                  if ( ( AV30FEIDDocTipoCFE == 101 ) || ( AV30FEIDDocTipoCFE == 102 ) || ( AV30FEIDDocTipoCFE == 103 ) || ( AV30FEIDDocTipoCFE == 201 ) || ( AV30FEIDDocTipoCFE == 202 ) || ( AV30FEIDDocTipoCFE == 203 ) )
                  {
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Nro = AV21FEIDDocNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Serie = AV19FEIDDocSerie;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Tipocfe = AV30FEIDDocTipoCFE;
                     GXt_char3 = "";
                     new prcfechahoraastring(context ).execute(  AV24FechaHoraActual, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Tmstfirma = StringUtil.Trim( GXt_char3);
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Caedata.gxTpr_Cae_id = AV18CAENA;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Caedata.gxTpr_Dnro = AV16CAEDNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Caedata.gxTpr_Hnro = AV17CAEHNro;
                     GXt_char3 = "";
                     GXt_dtime4 = DateTimeUtil.ResetTime( AV15CAEFVD ) ;
                     new prcfechaastring(context ).execute(  GXt_dtime4, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Caedata.gxTpr_Fecvenc = StringUtil.Trim( GXt_char3);
                  }
                  else if ( ( AV30FEIDDocTipoCFE == 111 ) || ( AV30FEIDDocTipoCFE == 112 ) || ( AV30FEIDDocTipoCFE == 113 ) || ( AV30FEIDDocTipoCFE == 211 ) || ( AV30FEIDDocTipoCFE == 212 ) || ( AV30FEIDDocTipoCFE == 213 ) )
                  {
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Nro = AV21FEIDDocNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Serie = AV19FEIDDocSerie;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Tipocfe = AV30FEIDDocTipoCFE;
                     GXt_char3 = "";
                     new prcfechahoraastring(context ).execute(  AV24FechaHoraActual, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact.gxTpr_Tmstfirma = StringUtil.Trim( GXt_char3);
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact.gxTpr_Caedata.gxTpr_Cae_id = AV18CAENA;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact.gxTpr_Caedata.gxTpr_Dnro = AV16CAEDNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact.gxTpr_Caedata.gxTpr_Hnro = AV17CAEHNro;
                     GXt_char3 = "";
                     GXt_dtime4 = DateTimeUtil.ResetTime( AV15CAEFVD ) ;
                     new prcfechaastring(context ).execute(  GXt_dtime4, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact.gxTpr_Caedata.gxTpr_Fecvenc = StringUtil.Trim( GXt_char3);
                  }
                  else if ( ( AV30FEIDDocTipoCFE == 181 ) || ( AV30FEIDDocTipoCFE == 281 ) )
                  {
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Nro = AV21FEIDDocNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Serie = AV19FEIDDocSerie;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Tipocfe = AV30FEIDDocTipoCFE;
                     GXt_char3 = "";
                     new prcfechahoraastring(context ).execute(  AV24FechaHoraActual, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem.gxTpr_Tmstfirma = StringUtil.Trim( GXt_char3);
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem.gxTpr_Caedata.gxTpr_Cae_id = AV18CAENA;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem.gxTpr_Caedata.gxTpr_Dnro = AV16CAEDNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem.gxTpr_Caedata.gxTpr_Hnro = AV17CAEHNro;
                     GXt_char3 = "";
                     GXt_dtime4 = DateTimeUtil.ResetTime( AV15CAEFVD ) ;
                     new prcfechaastring(context ).execute(  GXt_dtime4, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem.gxTpr_Caedata.gxTpr_Fecvenc = StringUtil.Trim( GXt_char3);
                  }
                  else if ( ( AV30FEIDDocTipoCFE == 182 ) || ( AV30FEIDDocTipoCFE == 282 ) )
                  {
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Eresg.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Nro = AV21FEIDDocNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Eresg.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Serie = AV19FEIDDocSerie;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Eresg.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Tipocfe = AV30FEIDDocTipoCFE;
                     GXt_char3 = "";
                     new prcfechahoraastring(context ).execute(  AV24FechaHoraActual, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Eresg.gxTpr_Tmstfirma = StringUtil.Trim( GXt_char3);
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Eresg.gxTpr_Caedata.gxTpr_Cae_id = AV18CAENA;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Eresg.gxTpr_Caedata.gxTpr_Dnro = AV16CAEDNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Eresg.gxTpr_Caedata.gxTpr_Hnro = AV17CAEHNro;
                     GXt_char3 = "";
                     GXt_dtime4 = DateTimeUtil.ResetTime( AV15CAEFVD ) ;
                     new prcfechaastring(context ).execute(  GXt_dtime4, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Eresg.gxTpr_Caedata.gxTpr_Fecvenc = StringUtil.Trim( GXt_char3);
                  }
                  // The serialized CFE element is the text that S11300 signs.
                  AV38Xml = ((GeneXus.Utils.GxUserType)(AV22cfe_dgi_gub_uyCFEDefType)).ToXml(false, true, "CFE", "http://cfe.dgi.gub.uy");
                  /* Execute user subroutine: 'VERIFICAR CFE' */
                  S11300 ();
                  // If the subroutine requested an early return, the select cursor is closed and
                  // cleanup commits without running the UPDATE.
                  if ( returnInSub )
                  {
                     pr_default.close(0);
                     this.cleanup();
                     return  ;
                  }
                  // Runs only when the earlier checks and the signing succeeded. The CAE values
                  // assigned here stay in the row even if schema validation then fails, and they
                  // are assigned again in the success branch.
                  if ( ! AV40error )
                  {
                     A105FECAEDnro = AV16CAEDNro;
                     n105FECAEDnro = false;
                     A106FECAEHnro = AV17CAEHNro;
                     n106FECAEHnro = false;
                     A107FECAENA = AV18CAENA;
                     n107FECAENA = false;
                     A108FECAEFA = AV14CAEFA;
                     n108FECAEFA = false;
                     A109FECAEFVD = AV15CAEFVD;
                     n109FECAEFVD = false;
                     // The schema directory and namespace come from parameters. The file name is
                     // appended without a separator, so DIRECTORIOESQUEMAS must end with one; a
                     // value of schemas\ gives schemas\CFEDGI.xsd.
                     GXt_char3 = AV31archivoDelEsquema;
                     new prcgetparm(context ).execute(  "DIRECTORIOESQUEMAS", out  GXt_char3) ;
                     AV31archivoDelEsquema = GXt_char3;
                     GXt_char3 = AV33nameSpace;
                     new prcgetparm(context ).execute(  "NAMESPACECFE", out  GXt_char3) ;
                     AV33nameSpace = GXt_char3;
                     AV31archivoDelEsquema = StringUtil.Trim( AV31archivoDelEsquema) + "CFEDGI.xsd";
                     GXt_boolean2 = AV40error;
                     new verificarelesquema(context ).execute(  AV31archivoDelEsquema,  AV33nameSpace,  AV50XMLAValidar, out  AV35FEError, out  GXt_boolean2) ;
                     AV40error = GXt_boolean2;
                     // The signed text is parsed. After two Read calls, two consecutive ReadRawXML
                     // calls capture the raw markup of successive nodes into AV48XmlFirmadoSinCFE
                     // and AV52signature.
                     AV26xmlreader.OpenFromString(AV28XMLFirmado);
                     AV26xmlreader.Read();
                     AV26xmlreader.Read();
                     AV48XmlFirmadoSinCFE = AV26xmlreader.ReadRawXML( );
                     AV52signature = AV26xmlreader.ReadRawXML( );
                     // Wraps both captured parts in a CFE root that carries the CFE namespace and
                     // the trimmed version, so the schema sees the expected root. For a version of
                     // 1.0 the root opens with version="1.0".
                     AV50XMLAValidar = "<CFE xmlns=\"http://cfe.dgi.gub.uy\" version=\"" + StringUtil.Trim( AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Version) + "\">" + AV48XmlFirmadoSinCFE + AV52signature + "</CFE>" ;
                     GXt_boolean2 = AV40error;
                     // Only this call's flag and message are kept, because both out values
                     // overwrite those of the earlier verificarelesquema call.
                     new verificarelesquema(context ).execute(  AV31archivoDelEsquema,  AV33nameSpace,  AV50XMLAValidar, out  AV35FEError, out  GXt_boolean2) ;
                     AV40error = GXt_boolean2;
                  }
                  // Success branch. The row becomes FS, with the shared timestamp as signing time
                  // and today's date as summary date, and the checks below may then move it to AE.
                  if ( ! AV40error )
                  {
                     A102FECabTmstFirma = AV24FechaHoraActual;
                     n102FECabTmstFirma = false;
                     A104FECabFechaResumen = AV23fechaActual;
                     n104FECabFechaResumen = false;
                     A103FECabEstadoFactura = "FS";
                     n103FECabEstadoFactura = false;
                     // Looks up the receiver's e-mail for the document's receiver, and a non-empty
                     // result replaces the stored address. FEEstadoEntreEmpresas ends FS in every
                     // case of this branch, because it is assigned again after the if-else.
                     new getempresaexternaemail(context ).execute(  AV8empresaId,  A27FERECDocRecep, out  AV62FECorreoReceptor) ;
                     if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV62FECorreoReceptor)) )
                     {
                        A232FEEstadoEntreEmpresas = "FS";
                        n232FEEstadoEntreEmpresas = false;
                        A180FECorreoReceptor = AV62FECorreoReceptor;
                        n180FECorreoReceptor = false;
                     }
                     else if ( ! P00072_n180FECorreoReceptor[0] && ! String.IsNullOrEmpty(StringUtil.RTrim( A180FECorreoReceptor)) )
                     {
                        A232FEEstadoEntreEmpresas = "FS";
                        n232FEEstadoEntreEmpresas = false;
                     }
                     A232FEEstadoEntreEmpresas = "FS";
                     n232FEEstadoEntreEmpresas = false;
                     // E-ticket amount check. The seven stored amounts are summed, for example
                     // 100, 0, 0, 0, 0, 0 and 22 give 122, and converted with the row's currency
                     // and exchange rate. prcverificaui takes the emission date and the converted
                     // total and returns the supera flag. False gives AE; true keeps FS and sets
                     // FECabSuperaTope.
                     if ( AV44eticket )
                     {
                        AV42totalSinTransformar = A36FETOTMntNoGrv + A37FETOTMntExpoyAsim + A38FETOTMntImpuestoPerc + A39FETOTMntIVaenSusp + A40FETOTMntNetoIvaTasaMin + A41FETOTMntNetoIVATasaBasica + A42FETOTMntNetoIVAOtra;
                        GXt_decimal5 = AV43total;
                        new prcconvertirtotal(context ).execute(  AV42totalSinTransformar,  A34FETOTTpoMoneda,  A35FETOTTpoCambio, out  GXt_decimal5) ;
                        AV43total = GXt_decimal5;
                        GXt_boolean2 = AV41supera;
                        new prcverificaui(context ).execute(  A7FEIDDocFchEmis,  AV43total, out  GXt_boolean2) ;
                        AV41supera = GXt_boolean2;
                        if ( ! AV41supera )
                        {
                           A103FECabEstadoFactura = "AE";
                           n103FECabEstadoFactura = false;
                        }
                        else
                        {
                           A225FECabSuperaTope = true;
                           n225FECabSuperaTope = false;
                        }
                     }
                     // Documents flagged eremito or eresguardo always end in AE once signing and
                     // validation pass.
                     if ( AV46eremito || AV47eresguardo )
                     {
                        A103FECabEstadoFactura = "AE";
                        n103FECabEstadoFactura = false;
                     }
                     // The error column is cleared and then written as NULL, because its null flag
                     // ends true.
                     A154FEError = "";
                     n154FEError = false;
                     n154FEError = true;
                     A105FECAEDnro = AV16CAEDNro;
                     n105FECAEDnro = false;
                     A106FECAEHnro = AV17CAEHNro;
                     n106FECAEHnro = false;
                     A107FECAENA = AV18CAENA;
                     n107FECAENA = false;
                     A108FECAEFA = AV14CAEFA;
                     n108FECAEFA = false;
                     A109FECAEFVD = AV15CAEFVD;
                     n109FECAEFVD = false;
                  }
                  else
                  {
                     // Signing or validation failed. The message from S11300 or verificarelesquema
                     // is prefixed, so a schema message X is stored as 'no cumple Formato de la
                     // DGI : X'. The signing time and summary date are written as NULL.
                     A154FEError = AV35FEError;
                     n154FEError = false;
                     A102FECabTmstFirma = DateTime.MinValue;
                     n102FECabTmstFirma = false;
                     n102FECabTmstFirma = true;
                     A103FECabEstadoFactura = "ER";
                     n103FECabEstadoFactura = false;
                     A154FEError = "no cumple Formato de la DGI : " + StringUtil.Trim( A154FEError);
                     n154FEError = false;
                     A104FECabFechaResumen = DateTime.MinValue;
                     n104FECabFechaResumen = false;
                     n104FECabFechaResumen = true;
                  }
               }
               else
               {
                  // No CAE was available (types below 200 only). The row gets state ER with a
                  // fixed message, and the signing time and summary date are written as NULL.
                  A102FECabTmstFirma = DateTime.MinValue;
                  n102FECabTmstFirma = false;
                  n102FECabTmstFirma = true;
                  A103FECabEstadoFactura = "ER";
                  n103FECabEstadoFactura = false;
                  A154FEError = "no existe CAE disponible";
                  n154FEError = false;
                  A104FECabFechaResumen = DateTime.MinValue;
                  n104FECabFechaResumen = false;
                  n104FECabFechaResumen = true;
               }
               // Runs after every outcome in which datosOk was true, failures included. The signed
               // XML is stored here; it is empty when signing failed or was skipped for lack of a
               // CAE. Its hash is then taken by prcobtener6digitoshash.
               A156FEXMLFirmadoSinSobre = AV28XMLFirmado;
               n156FEXMLFirmadoSinSobre = false;
               GXt_char3 = A231FEHash;
               new prcobtener6digitoshash(context ).execute(  A156FEXMLFirmadoSinSobre, out  GXt_char3) ;
               A231FEHash = GXt_char3;
               n231FEHash = false;
               AV55FEHash = A231FEHash;
               // The hash is percent-encoded for use in the link: '+' becomes %2B and '/' becomes
               // %2F, so ab+c/d becomes ab%2Bc%2Fd.
               AV55FEHash = StringUtil.StringReplace( AV55FEHash, "+", "%2B");
               AV55FEHash = StringUtil.StringReplace( AV55FEHash, "/", "%2F");
               // The QR link query holds comma-separated fields: RUC, type, serie, number, the
               // total with two decimals, the current date as formatted by DToC with '/'
               // separators, and the encoded hash. RUC 123456789012, type 101, serie A, number 15
               // and total 1250.5 give 123456789012,101,A,15,1250.50,<date>,<hash>. Each number is
               // trimmed after Str, so no padding remains.
               AV54FEQRLink = "https://www.efactura.dgi.gub.uy/consultaQR/cfe?" + StringUtil.Trim( StringUtil.Str( (decimal)(A14FEEMIRUCEmisor), 12, 0)) + "," + StringUtil.Trim( StringUtil.Str( (decimal)(A4FEIDDocTipoCFE), 3, 0)) + "," + StringUtil.Trim( A5FEIDDocSerie) + "," + StringUtil.Trim( StringUtil.Str( (decimal)(A6FEIDDocNro), 7, 0)) + "," + StringUtil.Trim( StringUtil.Str( A48FETOTMntTotal, 17, 2)) + "," + StringUtil.Trim( context.localUtil.DToC( AV23fechaActual, 2, "/")) + "," + AV55FEHash;
               A259FEQRLink = AV54FEQRLink;
               n259FEQRLink = false;
               // The adenda is added in its own element only when it is non-blank and was not NULL
               // in the fetched row. Otherwise the wrapper holds just the signed XML. Adenda X
               // gives <CFE_Adenda>signed<Adenda>X</Adenda></CFE_Adenda>.
               if ( String.IsNullOrEmpty(StringUtil.RTrim( A179FEAdenda)) || P00072_n179FEAdenda[0] )
               {
                  A209FEXMLFirmadoSinSobreAdenda = "<CFE_Adenda>" + A156FEXMLFirmadoSinSobre + "</CFE_Adenda>";
                  n209FEXMLFirmadoSinSobreAdenda = false;
               }
               else
               {
                  A209FEXMLFirmadoSinSobreAdenda = "<CFE_Adenda>" + A156FEXMLFirmadoSinSobre + "<Adenda>" + A179FEAdenda + "</Adenda></CFE_Adenda>";
                  n209FEXMLFirmadoSinSobreAdenda = false;
               }
               // The image path is the server path from getserverpath, plus a cbb folder and a
               // file name made of RUC, number, serie and type, with serie and type joined without
               // a separator. RUC 123456789012, number 15, serie A and type 101 give
               // cbb\123456789012-15-A101.bmp.
               new getserverpath(context ).execute( ref  AV66Pgmname, ref  AV58AbsolutePath) ;
               AV58AbsolutePath = StringUtil.Trim( AV58AbsolutePath) + "cbb\\" + StringUtil.Trim( StringUtil.Str( (decimal)(A14FEEMIRUCEmisor), 12, 0)) + "-" + StringUtil.Trim( StringUtil.Str( (decimal)(A6FEIDDocNro), 7, 0)) + "-" + StringUtil.Trim( A5FEIDDocSerie) + StringUtil.Trim( StringUtil.Str( (decimal)(A4FEIDDocTipoCFE), 3, 0)) + ".bmp";
               // generateimage renders the trimmed QR link and save writes the image to that path.
               // On any exception the code and text go into AV60ErrCode and AV61ErrDes and the
               // path is cleared, so FEQRImage is stored empty while the row is still updated.
               try
               {
                  GxCbb.generateimage("Byte", 2, 7, "L", StringUtil.Trim( A259FEQRLink));
                  GxCbb.save(AV58AbsolutePath);
               }
               catch ( System.Exception e )
               {
                  AV60ErrCode = 2;
                  AV61ErrDes = e.ToString();
                  AV58AbsolutePath = "";
               }
               A314FEQRImage = AV58AbsolutePath;
               n314FEQRImage = false;
            }
            else
            {
               // Data-check failure. AV35FEError holds the message from the RUC mismatch or from
               // prcvalidadatos and receives the same prefix as a schema failure. A RUC mismatch
               // is therefore stored as 'no cumple Formato de la DGI : No coincide RUC de Factura
               // de entrada con RUC Emisor'.
               A154FEError = AV35FEError;
               n154FEError = false;
               A102FECabTmstFirma = DateTime.MinValue;
               n102FECabTmstFirma = false;
               n102FECabTmstFirma = true;
               A103FECabEstadoFactura = "ER";
               n103FECabEstadoFactura = false;
               A154FEError = "no cumple Formato de la DGI : " + StringUtil.Trim( A154FEError);
               n154FEError = false;
               A104FECabFechaResumen = DateTime.MinValue;
               n104FECabFechaResumen = false;
               n104FECabFechaResumen = true;
            }
            // Every branch above assigns the state, so the value handed back is FS, AE or ER
            // whenever a row was processed.
            AV32FECabEstadoFactura = A103FECabEstadoFactura;
            // Only AE marks the row as apt for the summary. FS and ER leave the flag false from
            // the reset at the top of the loop.
            if ( StringUtil.StrCmp(A103FECabEstadoFactura, "AE") == 0 )
            {
               A224FECabAptaResumen = true;
               n224FECabAptaResumen = false;
            }
            // Name and type are derived from whatever FEQRImage holds, which is the value fetched
            // from the row when datosOk was false.
            A315FEQRImageName = FileUtil.GetFileName( A314FEQRImage);
            n315FEQRImageName = false;
            A316FEQRImageType = FileUtil.GetFileType( A314FEQRImage);
            n316FEQRImageType = false;
            /* Using cursor P00074 */
            pr_default.execute(1, new Object[] {n103FECabEstadoFactura, A103FECabEstadoFactura, n224FECabAptaResumen, A224FECabAptaResumen, n225FECabSuperaTope, A225FECabSuperaTope, n14FEEMIRUCEmisor, A14FEEMIRUCEmisor, n154FEError, A154FEError, n104FECabFechaResumen, A104FECabFechaResumen, n5FEIDDocSerie, A5FEIDDocSerie, n6FEIDDocNro, A6FEIDDocNro, n107FECAENA, A107FECAENA, n105FECAEDnro, A105FECAEDnro, n106FECAEHnro, A106FECAEHnro, n108FECAEFA, A108FECAEFA, n109FECAEFVD, A109FECAEFVD, n102FECabTmstFirma, A102FECabTmstFirma, n232FEEstadoEntreEmpresas, A232FEEstadoEntreEmpresas, n180FECorreoReceptor, A180FECorreoReceptor, n156FEXMLFirmadoSinSobre, A156FEXMLFirmadoSinSobre, n231FEHash, A231FEHash, n259FEQRLink, A259FEQRLink, n209FEXMLFirmadoSinSobreAdenda, A209FEXMLFirmadoSinSobreAdenda, n314FEQRImage, A314FEQRImage, n315FEQRImageName, A315FEQRImageName, n316FEQRImageType, A316FEQRImageType, A1EmpresaId, A2FEFechaAlta, A3FECabId});
            // The UPDATE receives null-flag and value pairs in the order of prmP00074, followed by
            // the three keys, and the two lists must change together or columns get misaligned.
            // After it, the update cursor is closed and the smart cache is told FEFactura changed,
            // so cached reads of that table are refreshed.
            pr_default.close(1);
            dsDefault.SmartCacheProvider.SetUpdated("FEFactura");
            // Unconditional exit, so only the first matching row is processed even if the select
            // returns more.
            if (true) break;
         }
         // The select cursor is closed before cleanup, whose commit ends the transaction that
         // holds the row's update lock.
         pr_default.close(0);
         this.cleanup();
      }

      /// <summary>
      /// Signs the serialized XML with the certificate named by AV37CertName, looked up in the My
      /// store of LocalMachine, and sets the helper to include the base64 certificate in the
      /// result. AV28XMLFirmado receives the signed text, and AV40error reports failure.
      /// </summary>
      protected void S11300( )
      {
         /* 'VERIFICAR CFE' Routine */
         try
         {
            AV27CryptoUtils.gxTpr_Includebase64cert = true;
            AV56newline = "\r";
            AV57empty = "";
            // Carriage returns are removed before signing, so the signed text and everything
            // derived from it (the stored XML, the hash and the parts extracted for validation)
            // contain no \r.
            AV38Xml = StringUtil.StringReplace( AV38Xml, AV56newline, AV57empty);
            AV28XMLFirmado = AV27CryptoUtils.signxml1( AV38Xml, "CFE", AV27CryptoUtils.findcertificate1( AV37CertName, "My", "LocalMachine", false), false);
         }
         catch ( System.Exception e )
         {
            // On any exception the signed text is emptied and the error flag set. The message
            // embeds the whole input XML after the prefix 'CFE DE Entrada : ', then the exception
            // text.
            AV28XMLFirmado = "";
            AV35FEError = e.ToString();
            AV35FEError = "CFE DE Entrada : " + AV38Xml + " Error: " + AV35FEError;
            AV40error = true;
         }
      }

      /// <summary>
      /// Commits the data stores under the name procesarCFE, which makes the UPDATE durable. It
      /// closes connections only for an instance created as main program and then calls
      /// exitApplication. It is reached both at the normal end and on the early return after
      /// S11300.
      /// </summary>
      public void cleanup( )
      {
         context.CommitDataStores("procesarCFE");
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
      /// Must run before executePrivate. It creates the one-element buffers that the select fills,
      /// the CFE structure, the XML reader, the signing and image helpers, and the
      /// DataStoreProvider. The provider's first array lists the buffers in exactly the index order
      /// getResults writes: buf[0] is the state, buf[1] its null flag, and so on. The second array
      /// is empty because the UPDATE returns no rows.
      /// </summary>
      public override void initialize( )
      {
         scmdbuf = "";
         P00072_A103FECabEstadoFactura = new string[] {""} ;
         P00072_n103FECabEstadoFactura = new bool[] {false} ;
         P00072_A3FECabId = new long[1] ;
         P00072_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P00072_A1EmpresaId = new long[1] ;
         P00072_A316FEQRImageType = new string[] {""} ;
         P00072_n316FEQRImageType = new bool[] {false} ;
         P00072_A315FEQRImageName = new string[] {""} ;
         P00072_n315FEQRImageName = new bool[] {false} ;
         P00072_A224FECabAptaResumen = new bool[] {false} ;
         P00072_n224FECabAptaResumen = new bool[] {false} ;
         P00072_A225FECabSuperaTope = new bool[] {false} ;
         P00072_n225FECabSuperaTope = new bool[] {false} ;
         P00072_A4FEIDDocTipoCFE = new short[1] ;
         P00072_n4FEIDDocTipoCFE = new bool[] {false} ;
         P00072_A14FEEMIRUCEmisor = new long[1] ;
         P00072_n14FEEMIRUCEmisor = new bool[] {false} ;
         P00072_A154FEError = new string[] {""} ;
         P00072_n154FEError = new bool[] {false} ;
         P00072_A104FECabFechaResumen = new DateTime[] {DateTime.MinValue} ;
         P00072_n104FECabFechaResumen = new bool[] {false} ;
         P00072_A5FEIDDocSerie = new string[] {""} ;
         P00072_n5FEIDDocSerie = new bool[] {false} ;
         P00072_A6FEIDDocNro = new int[1] ;
         P00072_n6FEIDDocNro = new bool[] {false} ;
         P00072_A107FECAENA = new long[1] ;
         P00072_n107FECAENA = new bool[] {false} ;
         P00072_A105FECAEDnro = new int[1] ;
         P00072_n105FECAEDnro = new bool[] {false} ;
         P00072_A106FECAEHnro = new int[1] ;
         P00072_n106FECAEHnro = new bool[] {false} ;
         P00072_A108FECAEFA = new DateTime[] {DateTime.MinValue} ;
         P00072_n108FECAEFA = new bool[] {false} ;
         P00072_A109FECAEFVD = new DateTime[] {DateTime.MinValue} ;
         P00072_n109FECAEFVD = new bool[] {false} ;
         P00072_A102FECabTmstFirma = new DateTime[] {DateTime.MinValue} ;
         P00072_n102FECabTmstFirma = new bool[] {false} ;
         P00072_A27FERECDocRecep = new string[] {""} ;
         P00072_n27FERECDocRecep = new bool[] {false} ;
         P00072_A232FEEstadoEntreEmpresas = new string[] {""} ;
         P00072_n232FEEstadoEntreEmpresas = new bool[] {false} ;
         P00072_A180FECorreoReceptor = new string[] {""} ;
         P00072_n180FECorreoReceptor = new bool[] {false} ;
         P00072_A42FETOTMntNetoIVAOtra = new decimal[1] ;
         P00072_n42FETOTMntNetoIVAOtra = new bool[] {false} ;
         P00072_A41FETOTMntNetoIVATasaBasica = new decimal[1] ;
         P00072_n41FETOTMntNetoIVATasaBasica = new bool[] {false} ;
         P00072_A40FETOTMntNetoIvaTasaMin = new decimal[1] ;
         P00072_n40FETOTMntNetoIvaTasaMin = new bool[] {false} ;
         P00072_A39FETOTMntIVaenSusp = new decimal[1] ;
         P00072_n39FETOTMntIVaenSusp = new bool[] {false} ;
         P00072_A38FETOTMntImpuestoPerc = new decimal[1] ;
         P00072_n38FETOTMntImpuestoPerc = new bool[] {false} ;
         P00072_A37FETOTMntExpoyAsim = new decimal[1] ;
         P00072_n37FETOTMntExpoyAsim = new bool[] {false} ;
         P00072_A36FETOTMntNoGrv = new decimal[1] ;
         P00072_n36FETOTMntNoGrv = new bool[] {false} ;
         P00072_A35FETOTTpoCambio = new decimal[1] ;
         P00072_n35FETOTTpoCambio = new bool[] {false} ;
         P00072_A34FETOTTpoMoneda = new string[] {""} ;
         P00072_n34FETOTTpoMoneda = new bool[] {false} ;
         P00072_A7FEIDDocFchEmis = new DateTime[] {DateTime.MinValue} ;
         P00072_n7FEIDDocFchEmis = new bool[] {false} ;
         P00072_A156FEXMLFirmadoSinSobre = new string[] {""} ;
         P00072_n156FEXMLFirmadoSinSobre = new bool[] {false} ;
         P00072_A231FEHash = new string[] {""} ;
         P00072_n231FEHash = new bool[] {false} ;
         P00072_A48FETOTMntTotal = new decimal[1] ;
         P00072_n48FETOTMntTotal = new bool[] {false} ;
         P00072_A259FEQRLink = new string[] {""} ;
         P00072_n259FEQRLink = new bool[] {false} ;
         P00072_A179FEAdenda = new string[] {""} ;
         P00072_n179FEAdenda = new bool[] {false} ;
         P00072_A209FEXMLFirmadoSinSobreAdenda = new string[] {""} ;
         P00072_n209FEXMLFirmadoSinSobreAdenda = new bool[] {false} ;
         P00072_A314FEQRImage = new string[] {""} ;
         P00072_n314FEQRImage = new bool[] {false} ;
         A103FECabEstadoFactura = "";
         A2FEFechaAlta = DateTime.MinValue;
         A316FEQRImageType = "";
         A315FEQRImageName = "";
         A154FEError = "";
         A104FECabFechaResumen = DateTime.MinValue;
         A5FEIDDocSerie = "";
         A108FECAEFA = DateTime.MinValue;
         A109FECAEFVD = DateTime.MinValue;
         A102FECabTmstFirma = (DateTime)(DateTime.MinValue);
         A27FERECDocRecep = "";
         A232FEEstadoEntreEmpresas = "";
         A180FECorreoReceptor = "";
         A34FETOTTpoMoneda = "";
         A7FEIDDocFchEmis = DateTime.MinValue;
         A156FEXMLFirmadoSinSobre = "";
         A231FEHash = "";
         A259FEQRLink = "";
         A179FEAdenda = "";
         A209FEXMLFirmadoSinSobreAdenda = "";
         A314FEQRImage = "";
         AV24FechaHoraActual = (DateTime)(DateTime.MinValue);
         AV23fechaActual = DateTime.MinValue;
         AV35FEError = "";
         AV37CertName = "";
         AV22cfe_dgi_gub_uyCFEDefType = new Sdtcfe_dgi_gub_uyCFEDefType(context);
         AV14CAEFA = DateTime.MinValue;
         AV15CAEFVD = DateTime.MinValue;
         AV19FEIDDocSerie = "";
         GXt_dtime4 = (DateTime)(DateTime.MinValue);
         AV38Xml = "";
         AV31archivoDelEsquema = "";
         AV33nameSpace = "";
         AV50XMLAValidar = "";
         AV26xmlreader = new GXXMLReader(context.GetPhysicalPath());
         AV28XMLFirmado = "";
         AV48XmlFirmadoSinCFE = "";
         AV52signature = "";
         AV62FECorreoReceptor = "";
         GXt_char3 = "";
         AV55FEHash = "";
         AV54FEQRLink = "";
         AV66Pgmname = "";
         AV58AbsolutePath = "";
         GxCbb = new SdtGxCbb(context);
         AV61ErrDes = "";
         AV27CryptoUtils = new SdtCryptoUtils(context);
         AV56newline = "";
         AV57empty = "";
         pr_default = new DataStoreProvider(context, new procesarcfe__default(),
             new Object[][] {
                 new Object[] {
            P00072_A103FECabEstadoFactura, P00072_n103FECabEstadoFactura, P00072_A3FECabId, P00072_A2FEFechaAlta, P00072_A1EmpresaId, P00072_A316FEQRImageType, P00072_n316FEQRImageType, P00072_A315FEQRImageName, P00072_n315FEQRImageName, P00072_A224FECabAptaResumen,
            P00072_n224FECabAptaResumen, P00072_A225FECabSuperaTope, P00072_n225FECabSuperaTope, P00072_A4FEIDDocTipoCFE, P00072_n4FEIDDocTipoCFE, P00072_A14FEEMIRUCEmisor, P00072_n14FEEMIRUCEmisor, P00072_A154FEError, P00072_n154FEError, P00072_A104FECabFechaResumen,
            P00072_n104FECabFechaResumen, P00072_A5FEIDDocSerie, P00072_n5FEIDDocSerie, P00072_A6FEIDDocNro, P00072_n6FEIDDocNro, P00072_A107FECAENA, P00072_n107FECAENA, P00072_A105FECAEDnro, P00072_n105FECAEDnro, P00072_A106FECAEHnro,
            P00072_n106FECAEHnro, P00072_A108FECAEFA, P00072_n108FECAEFA, P00072_A109FECAEFVD, P00072_n109FECAEFVD, P00072_A102FECabTmstFirma, P00072_n102FECabTmstFirma, P00072_A27FERECDocRecep, P00072_n27FERECDocRecep, P00072_A232FEEstadoEntreEmpresas,
            P00072_n232FEEstadoEntreEmpresas, P00072_A180FECorreoReceptor, P00072_n180FECorreoReceptor, P00072_A42FETOTMntNetoIVAOtra, P00072_n42FETOTMntNetoIVAOtra, P00072_A41FETOTMntNetoIVATasaBasica, P00072_n41FETOTMntNetoIVATasaBasica, P00072_A40FETOTMntNetoIvaTasaMin, P00072_n40FETOTMntNetoIvaTasaMin, P00072_A39FETOTMntIVaenSusp,
            P00072_n39FETOTMntIVaenSusp, P00072_A38FETOTMntImpuestoPerc, P00072_n38FETOTMntImpuestoPerc, P00072_A37FETOTMntExpoyAsim, P00072_n37FETOTMntExpoyAsim, P00072_A36FETOTMntNoGrv, P00072_n36FETOTMntNoGrv, P00072_A35FETOTTpoCambio, P00072_n35FETOTTpoCambio, P00072_A34FETOTTpoMoneda,
            P00072_n34FETOTTpoMoneda, P00072_A7FEIDDocFchEmis, P00072_n7FEIDDocFchEmis, P00072_A156FEXMLFirmadoSinSobre, P00072_n156FEXMLFirmadoSinSobre, P00072_A231FEHash, P00072_n231FEHash, P00072_A48FETOTMntTotal, P00072_n48FETOTMntTotal, P00072_A259FEQRLink,
            P00072_n259FEQRLink, P00072_A179FEAdenda, P00072_n179FEAdenda, P00072_A209FEXMLFirmadoSinSobreAdenda, P00072_n209FEXMLFirmadoSinSobreAdenda, P00072_A314FEQRImage, P00072_n314FEQRImage
            }
            , new Object[] {
            }
         }
      );
      // Program name passed by reference to getserverpath when the image path is built.
      AV66Pgmname = "procesarCFE";
      /* GeneXus formulas. */
      AV66Pgmname = "procesarCFE";
      context.Gx_err = 0;
      }

      /// <summary>
      /// Document type read from the row; AV30FEIDDocTipoCFE holds the same value for all the
      /// branching in executePrivate.
      /// </summary>
      private short A4FEIDDocTipoCFE ;
      private short AV30FEIDDocTipoCFE ;
      private short AV60ErrCode ;
      private int A6FEIDDocNro ;
      private int A105FECAEDnro ;
      private int A106FECAEHnro ;
      private int AV16CAEDNro ;
      private int AV17CAEHNro ;
      private int AV21FEIDDocNro ;
      private long AV8empresaId ;
      private long AV10FECabId ;
      private long A3FECabId ;
      private long A1EmpresaId ;
      private long A14FEEMIRUCEmisor ;
      private long A107FECAENA ;
      private long AV20FEEMIRUCEmisor ;
      /// <summary>
      /// Scratch slot that receives an out parameter before it is copied to the named variable.
      /// GXt_char3 and GXt_boolean2 are reused across many calls, so each result must be copied out
      /// before the next call.
      /// </summary>
      private long GXt_int1 ;
      private long AV18CAENA ;
      private decimal A42FETOTMntNetoIVAOtra ;
      private decimal A41FETOTMntNetoIVATasaBasica ;
      private decimal A40FETOTMntNetoIvaTasaMin ;
      private decimal A39FETOTMntIVaenSusp ;
      private decimal A38FETOTMntImpuestoPerc ;
      private decimal A37FETOTMntExpoyAsim ;
      private decimal A36FETOTMntNoGrv ;
      private decimal A35FETOTTpoCambio ;
      private decimal A48FETOTMntTotal ;
      private decimal AV42totalSinTransformar ;
      private decimal AV43total ;
      private decimal GXt_decimal5 ;
      /// <summary>
      /// Result code handed back by execute, empty until a row has been processed.
      /// </summary>
      private string AV32FECabEstadoFactura ;
      private string scmdbuf ;
      private string A103FECabEstadoFactura ;
      private string GXt_char3 ;
      private string AV66Pgmname ;
      private DateTime A102FECabTmstFirma ;
      private DateTime AV24FechaHoraActual ;
      private DateTime GXt_dtime4 ;
      private DateTime AV9FEFechaAlta ;
      private DateTime A2FEFechaAlta ;
      private DateTime A104FECabFechaResumen ;
      private DateTime A108FECAEFA ;
      private DateTime A109FECAEFVD ;
      private DateTime A7FEIDDocFchEmis ;
      private DateTime AV23fechaActual ;
      private DateTime AV14CAEFA ;
      private DateTime AV15CAEFVD ;
      /// <summary>
      /// n-prefixed flags pair with the column fields of the same name. When a flag is true at the
      /// UPDATE, the column is written as NULL whatever value the field holds.
      /// </summary>
      private bool n103FECabEstadoFactura ;
      private bool n316FEQRImageType ;
      private bool n315FEQRImageName ;
      private bool A224FECabAptaResumen ;
      private bool n224FECabAptaResumen ;
      private bool A225FECabSuperaTope ;
      private bool n225FECabSuperaTope ;
      private bool n4FEIDDocTipoCFE ;
      private bool n14FEEMIRUCEmisor ;
      private bool n154FEError ;
      private bool n104FECabFechaResumen ;
      private bool n5FEIDDocSerie ;
      private bool n6FEIDDocNro ;
      private bool n107FECAENA ;
      private bool n105FECAEDnro ;
      private bool n106FECAEHnro ;
      private bool n108FECAEFA ;
      private bool n109FECAEFVD ;
      private bool n102FECabTmstFirma ;
      private bool n27FERECDocRecep ;
      private bool n232FEEstadoEntreEmpresas ;
      private bool n180FECorreoReceptor ;
      private bool n42FETOTMntNetoIVAOtra ;
      private bool n41FETOTMntNetoIVATasaBasica ;
      private bool n40FETOTMntNetoIvaTasaMin ;
      private bool n39FETOTMntIVaenSusp ;
      private bool n38FETOTMntImpuestoPerc ;
      private bool n37FETOTMntExpoyAsim ;
      private bool n36FETOTMntNoGrv ;
      private bool n35FETOTTpoCambio ;
      private bool n34FETOTTpoMoneda ;
      private bool n7FEIDDocFchEmis ;
      private bool n156FEXMLFirmadoSinSobre ;
      private bool n231FEHash ;
      private bool n48FETOTMntTotal ;
      private bool n259FEQRLink ;
      private bool n179FEAdenda ;
      private bool n209FEXMLFirmadoSinSobreAdenda ;
      private bool n314FEQRImage ;
      /// <summary>
      /// Outcome of the RUC and data checks; when false, no CAE, XML, hash, link or image work
      /// happens.
      /// </summary>
      private bool AV36datosOk ;
      /// <summary>
      /// Shared failure flag set by prcvalidadatos, S11300 and verificarelesquema. Its last value
      /// decides between the success branch and the format-failure branch.
      /// </summary>
      private bool AV40error ;
      private bool AV44eticket ;
      private bool AV45efactura ;
      private bool AV46eremito ;
      private bool AV47eresguardo ;
      /// <summary>
      /// Whether CAE data was obtained. It is forced true for types from 200 upward.
      /// </summary>
      private bool AV13CAEOK ;
      /// <summary>
      /// Checked right after S11300. When true, executePrivate closes the select and cleans up
      /// without the UPDATE.
      /// </summary>
      private bool returnInSub ;
      private bool AV41supera ;
      private bool GXt_boolean2 ;
      private string A156FEXMLFirmadoSinSobre ;
      private string A209FEXMLFirmadoSinSobreAdenda ;
      private string AV38Xml ;
      private string AV50XMLAValidar ;
      private string AV28XMLFirmado ;
      private string AV48XmlFirmadoSinCFE ;
      private string AV52signature ;
      private string A316FEQRImageType ;
      private string A315FEQRImageName ;
      private string A154FEError ;
      private string A5FEIDDocSerie ;
      private string A27FERECDocRecep ;
      private string A232FEEstadoEntreEmpresas ;
      private string A180FECorreoReceptor ;
      private string A34FETOTTpoMoneda ;
      private string A231FEHash ;
      private string A259FEQRLink ;
      private string A179FEAdenda ;
      private string AV35FEError ;
      private string AV37CertName ;
      private string AV19FEIDDocSerie ;
      private string AV31archivoDelEsquema ;
      private string AV33nameSpace ;
      private string AV62FECorreoReceptor ;
      private string AV55FEHash ;
      private string AV54FEQRLink ;
      private string AV58AbsolutePath ;
      private string AV61ErrDes ;
      private string AV56newline ;
      private string AV57empty ;
      private string A314FEQRImage ;
      /// <summary>
      /// Target of the out argument in executeUdp.
      /// </summary>
      private string aP3_FECabEstadoFactura ;
      private IGxDataStore dsDefault ;
      /// <summary>
      /// Runs cursor 0 (the locked select) and cursor 1 (the update) defined in
      /// procesarcfe__default.
      /// </summary>
      private IDataStoreProvider pr_default ;
      /// <summary>
      /// One-element buffers that getResults fills for the fetched row. The order of these buffers
      /// in initialize must match the buf indexes in getResults.
      /// </summary>
      private string[] P00072_A103FECabEstadoFactura ;
      private bool[] P00072_n103FECabEstadoFactura ;
      private long[] P00072_A3FECabId ;
      private DateTime[] P00072_A2FEFechaAlta ;
      private long[] P00072_A1EmpresaId ;
      private string[] P00072_A316FEQRImageType ;
      private bool[] P00072_n316FEQRImageType ;
      private string[] P00072_A315FEQRImageName ;
      private bool[] P00072_n315FEQRImageName ;
      private bool[] P00072_A224FECabAptaResumen ;
      private bool[] P00072_n224FECabAptaResumen ;
      private bool[] P00072_A225FECabSuperaTope ;
      private bool[] P00072_n225FECabSuperaTope ;
      private short[] P00072_A4FEIDDocTipoCFE ;
      private bool[] P00072_n4FEIDDocTipoCFE ;
      private long[] P00072_A14FEEMIRUCEmisor ;
      private bool[] P00072_n14FEEMIRUCEmisor ;
      private string[] P00072_A154FEError ;
      private bool[] P00072_n154FEError ;
      private DateTime[] P00072_A104FECabFechaResumen ;
      private bool[] P00072_n104FECabFechaResumen ;
      private string[] P00072_A5FEIDDocSerie ;
      private bool[] P00072_n5FEIDDocSerie ;
      private int[] P00072_A6FEIDDocNro ;
      private bool[] P00072_n6FEIDDocNro ;
      private long[] P00072_A107FECAENA ;
      private bool[] P00072_n107FECAENA ;
      private int[] P00072_A105FECAEDnro ;
      private bool[] P00072_n105FECAEDnro ;
      private int[] P00072_A106FECAEHnro ;
      private bool[] P00072_n106FECAEHnro ;
      private DateTime[] P00072_A108FECAEFA ;
      private bool[] P00072_n108FECAEFA ;
      private DateTime[] P00072_A109FECAEFVD ;
      private bool[] P00072_n109FECAEFVD ;
      private DateTime[] P00072_A102FECabTmstFirma ;
      private bool[] P00072_n102FECabTmstFirma ;
      private string[] P00072_A27FERECDocRecep ;
      private bool[] P00072_n27FERECDocRecep ;
      private string[] P00072_A232FEEstadoEntreEmpresas ;
      private bool[] P00072_n232FEEstadoEntreEmpresas ;
      private string[] P00072_A180FECorreoReceptor ;
      private bool[] P00072_n180FECorreoReceptor ;
      private decimal[] P00072_A42FETOTMntNetoIVAOtra ;
      private bool[] P00072_n42FETOTMntNetoIVAOtra ;
      private decimal[] P00072_A41FETOTMntNetoIVATasaBasica ;
      private bool[] P00072_n41FETOTMntNetoIVATasaBasica ;
      private decimal[] P00072_A40FETOTMntNetoIvaTasaMin ;
      private bool[] P00072_n40FETOTMntNetoIvaTasaMin ;
      private decimal[] P00072_A39FETOTMntIVaenSusp ;
      private bool[] P00072_n39FETOTMntIVaenSusp ;
      private decimal[] P00072_A38FETOTMntImpuestoPerc ;
      private bool[] P00072_n38FETOTMntImpuestoPerc ;
      private decimal[] P00072_A37FETOTMntExpoyAsim ;
      private bool[] P00072_n37FETOTMntExpoyAsim ;
      private decimal[] P00072_A36FETOTMntNoGrv ;
      private bool[] P00072_n36FETOTMntNoGrv ;
      private decimal[] P00072_A35FETOTTpoCambio ;
      private bool[] P00072_n35FETOTTpoCambio ;
      private string[] P00072_A34FETOTTpoMoneda ;
      private bool[] P00072_n34FETOTTpoMoneda ;
      private DateTime[] P00072_A7FEIDDocFchEmis ;
      private bool[] P00072_n7FEIDDocFchEmis ;
      private string[] P00072_A156FEXMLFirmadoSinSobre ;
      private bool[] P00072_n156FEXMLFirmadoSinSobre ;
      private string[] P00072_A231FEHash ;
      private bool[] P00072_n231FEHash ;
      private decimal[] P00072_A48FETOTMntTotal ;
      private bool[] P00072_n48FETOTMntTotal ;
      private string[] P00072_A259FEQRLink ;
      private bool[] P00072_n259FEQRLink ;
      private string[] P00072_A179FEAdenda ;
      private bool[] P00072_n179FEAdenda ;
      private string[] P00072_A209FEXMLFirmadoSinSobreAdenda ;
      private bool[] P00072_n209FEXMLFirmadoSinSobreAdenda ;
      private string[] P00072_A314FEQRImage ;
      private bool[] P00072_n314FEQRImage ;
      /// <summary>
      /// Parses the signed XML to extract the two parts that are wrapped for the second schema
      /// check. It is created with the context's physical path.
      /// </summary>
      private GXXMLReader AV26xmlreader ;
      /// <summary>
      /// CFE structure built by the type-specific builder, stamped with number and CAE data, and
      /// serialized for signing.
      /// </summary>
      private Sdtcfe_dgi_gub_uyCFEDefType AV22cfe_dgi_gub_uyCFEDefType ;
      /// <summary>
      /// Signing helper, used in S11300.
      /// </summary>
      private SdtCryptoUtils AV27CryptoUtils ;
      /// <summary>
      /// Renders the QR link into an image and saves it to the computed path.
      /// </summary>
      private SdtGxCbb GxCbb ;
   }

   /// <summary>
   /// Data-access helper for procesarcfe. It defines the select and update cursors and maps the
   /// select's columns into the buffers registered in initialize.
   /// </summary>
   public class procesarcfe__default : DataStoreHelperBase, IDataStoreHelper
   {
      /// <summary>
      /// Index 0 is a ForEachCursor over P00072 and index 1 an UpdateCursor for P00074, matching
      /// the indexes passed to pr_default.execute.
      /// </summary>
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new UpdateCursor(def[1])
       };
     }

     /// <summary>
     /// Static, so all instances share the definitions, which cursorDefinitions builds on first
     /// use.
     /// </summary>
     private static CursorDef[] def;
     private void cursorDefinitions( )
     {
       if ( def == null )
       {
          Object[] prmP00072;
          // Order matches the object array passed to pr_default.execute for cursor 0.
          prmP00072 = new Object[] {
          new ParDef("AV8empresaId",GXType.Int64,12,0) ,
          new ParDef("AV9FEFechaAlta",GXType.Date,8,0) ,
          new ParDef("AV10FECabId",GXType.Int64,12,0)
          };
          Object[] prmP00074;
          // Every column parameter is nullable and is fed by a null-flag and value pair in the
          // execute call. The last three are the row's keys and are not nullable.
          prmP00074 = new Object[] {
          new ParDef("FECabEstadoFactura",GXType.NChar,2,0){Nullable=true} ,
          new ParDef("FECabAptaResumen",GXType.Boolean,4,0){Nullable=true} ,
          new ParDef("FECabSuperaTope",GXType.Boolean,4,0){Nullable=true} ,
          new ParDef("FEEMIRUCEmisor",GXType.Int64,12,0){Nullable=true} ,
          new ParDef("FEError",GXType.VarChar,2000,0){Nullable=true} ,
          new ParDef("FECabFechaResumen",GXType.Date,8,0){Nullable=true} ,
          new ParDef("FEIDDocSerie",GXType.NChar,2,0){Nullable=true} ,
          new ParDef("FEIDDocNro",GXType.Number,7,0){Nullable=true} ,
          new ParDef("FECAENA",GXType.Int64,12,0){Nullable=true} ,
          new ParDef("FECAEDnro",GXType.Int32,9,0){Nullable=true} ,
          new ParDef("FECAEHnro",GXType.Int32,9,0){Nullable=true} ,
          new ParDef("FECAEFA",GXType.Date,8,0){Nullable=true} ,
          new ParDef("FECAEFVD",GXType.Date,8,0){Nullable=true} ,
          new ParDef("FECabTmstFirma",GXType.DateTime2,8,5){Nullable=true} ,
          new ParDef("FEEstadoEntreEmpresas",GXType.NChar,2,0){Nullable=true} ,
          new ParDef("FECorreoReceptor",GXType.Char,100,0){Nullable=true} ,
          new ParDef("FEXMLFirmadoSinSobre",GXType.VarChar,2097152,0){Nullable=true} ,
          new ParDef("FEHash",GXType.Char,40,0){Nullable=true} ,
          new ParDef("FEQRLink",GXType.VarChar,300,0){Nullable=true} ,
          new ParDef("FEXMLFirmadoSinSobreAdenda",GXType.VarChar,2097152,0){Nullable=true} ,
          new ParDef("FEQRImage",GXType.LongVarChar,2097152,0){Nullable=true} ,
          new ParDef("FEQRImageName",GXType.Char,300,0){Nullable=true} ,
          new ParDef("FEQRImageType",GXType.Char,300,0){Nullable=true} ,
          new ParDef("EmpresaId",GXType.Int64,12,0) ,
          new ParDef("FEFechaAlta",GXType.Date,8,0) ,
          new ParDef("FECabId",GXType.Int64,12,0)
          }
          ;
          // P00072 reads the row WITH (UPDLOCK), so the lock lasts until the commit in cleanup.
          // Beside the three keys, the WHERE clause tests FECabEstadoFactura for 'PE' and for 'ER'
          // combined with listed FEError texts. Messages this procedure writes itself, such as the
          // prefixed format error or the no-CAE text, appear in none of those conditions.
          def= new CursorDef[] {
              new CursorDef("P00072", "SELECT [FECabEstadoFactura], [FECabId], [FEFechaAlta], [EmpresaId], [FEQRImageType], [FEQRImageName], [FECabAptaResumen], [FECabSuperaTope], [FEIDDocTipoCFE], [FEEMIRUCEmisor], [FEError], [FECabFechaResumen], [FEIDDocSerie], [FEIDDocNro], [FECAENA], [FECAEDnro], [FECAEHnro], [FECAEFA], [FECAEFVD], [FECabTmstFirma], [FERECDocRecep], [FEEstadoEntreEmpresas], [FECorreoReceptor], [FETOTMntNetoIVAOtra], [FETOTMntNetoIVATasaBasica], [FETOTMntNetoIvaTasaMin], [FETOTMntIVaenSusp], [FETOTMntImpuestoPerc], [FETOTMntExpoyAsim], [FETOTMntNoGrv], [FETOTTpoCambio], [FETOTTpoMoneda], [FEIDDocFchEmis], [FEXMLFirmadoSinSobre], [FEHash], [FETOTMntTotal], [FEQRLink], [FEAdenda], [FEXMLFirmadoSinSobreAdenda], [FEQRImage] FROM [FEFactura] WITH (UPDLOCK) WHERE ([EmpresaId] = @AV8empresaId and [FEFechaAlta] = @AV9FEFechaAlta and [FECabId] = @AV10FECabId) AND ([FECabEstadoFactura] = 'PE' or ([FECabEstadoFactura] = 'ER' and [FEError] = '1. No vinieron Encabezados de entrada' or [FEError] = '2. Error de Envio del CFE a la DGI') or ([FECabEstadoFactura] = 'ER' and [FEError] = '3. Error Autorización Respuesta' or [FEError] = '4. Error Autorización Clave incorrecta' or [FEError] = '5. No vinieron Encabezados de entrada' or [FEError] = '6. Viene vacio el tag Respuesta' or [FEError] = '7. Se recibe un Body vacio' or [FEError] = '8. Se recibe XmlFirmado vacio' or [FEError] = '9. Se recibe Encabezado Incompletos' or [FEError] = '10. errorDescription: Error Autorización Respuesta' or [FEError] = '11. subcode: soap:Server.userException') or ([FECabEstadoFactura] = 'ER' and [FEError] = '12. subcode: exceptionCode.EbooDuplicado')) OPTION (OPTIMIZE FOR UNKNOWN)", GxErrorMask.GX_NOMASK,prmP00072,99, GxCacheFrequency.OFF ,true,false )
             ,new CursorDef("P00074", "UPDATE [FEFactura] SET [FECabEstadoFactura]=@FECabEstadoFactura, [FECabAptaResumen]=@FECabAptaResumen, [FECabSuperaTope]=@FECabSuperaTope, [FEEMIRUCEmisor]=@FEEMIRUCEmisor, [FEError]=@FEError, [FECabFechaResumen]=@FECabFechaResumen, [FEIDDocSerie]=@FEIDDocSerie, [FEIDDocNro]=@FEIDDocNro, [FECAENA]=@FECAENA, [FECAEDnro]=@FECAEDnro, [FECAEHnro]=@FECAEHnro, [FECAEFA]=@FECAEFA, [FECAEFVD]=@FECAEFVD, [FECabTmstFirma]=@FECabTmstFirma, [FEEstadoEntreEmpresas]=@FEEstadoEntreEmpresas, [FECorreoReceptor]=@FECorreoReceptor, [FEXMLFirmadoSinSobre]=@FEXMLFirmadoSinSobre, [FEHash]=@FEHash, [FEQRLink]=@FEQRLink, [FEXMLFirmadoSinSobreAdenda]=@FEXMLFirmadoSinSobreAdenda, [FEQRImage]=@FEQRImage, [FEQRImageName]=@FEQRImageName, [FEQRImageType]=@FEQRImageType  WHERE [EmpresaId] = @EmpresaId AND [FEFechaAlta] = @FEFechaAlta AND [FECabId] = @FECabId", GxErrorMask.GX_NOMASK,prmP00074)
          };
       }
    }

    /// <summary>
    /// Copies the current select row into the buffers. A nullable column goes into buf[i] and its
    /// wasNull result into buf[i+1], while the key columns 2 to 4 have no flag. Fixed-width reads
    /// such as getString(1, 2) use the column's declared length. Adding a SELECT column requires
    /// matching changes here, in initialize and in executePrivate.
    /// </summary>
    public override void getResults( int cursor ,
                                     IFieldGetter rslt ,
                                     Object[] buf )
    {
       switch ( cursor )
       {
             // Only cursor 0 is handled here; any other index leaves the buffers untouched.
             case 0 :
                ((string[]) buf[0])[0] = rslt.getString(1, 2);
                ((bool[]) buf[1])[0] = rslt.wasNull(1);
                ((long[]) buf[2])[0] = rslt.getLong(2);
                ((DateTime[]) buf[3])[0] = rslt.getGXDate(3);
                ((long[]) buf[4])[0] = rslt.getLong(4);
                ((string[]) buf[5])[0] = rslt.getString(5, 300);
                ((bool[]) buf[6])[0] = rslt.wasNull(5);
                ((string[]) buf[7])[0] = rslt.getString(6, 300);
                ((bool[]) buf[8])[0] = rslt.wasNull(6);
                ((bool[]) buf[9])[0] = rslt.getBool(7);
                ((bool[]) buf[10])[0] = rslt.wasNull(7);
                ((bool[]) buf[11])[0] = rslt.getBool(8);
                ((bool[]) buf[12])[0] = rslt.wasNull(8);
                ((short[]) buf[13])[0] = rslt.getShort(9);
                ((bool[]) buf[14])[0] = rslt.wasNull(9);
                ((long[]) buf[15])[0] = rslt.getLong(10);
                ((bool[]) buf[16])[0] = rslt.wasNull(10);
                ((string[]) buf[17])[0] = rslt.getVarchar(11);
                ((bool[]) buf[18])[0] = rslt.wasNull(11);
                ((DateTime[]) buf[19])[0] = rslt.getGXDate(12);
                ((bool[]) buf[20])[0] = rslt.wasNull(12);
                ((string[]) buf[21])[0] = rslt.getString(13, 2);
                ((bool[]) buf[22])[0] = rslt.wasNull(13);
                ((int[]) buf[23])[0] = rslt.getInt(14);
                ((bool[]) buf[24])[0] = rslt.wasNull(14);
                ((long[]) buf[25])[0] = rslt.getLong(15);
                ((bool[]) buf[26])[0] = rslt.wasNull(15);
                ((int[]) buf[27])[0] = rslt.getInt(16);
                ((bool[]) buf[28])[0] = rslt.wasNull(16);
                ((int[]) buf[29])[0] = rslt.getInt(17);
                ((bool[]) buf[30])[0] = rslt.wasNull(17);
                ((DateTime[]) buf[31])[0] = rslt.getGXDate(18);
                ((bool[]) buf[32])[0] = rslt.wasNull(18);
                ((DateTime[]) buf[33])[0] = rslt.getGXDate(19);
                ((bool[]) buf[34])[0] = rslt.wasNull(19);
                ((DateTime[]) buf[35])[0] = rslt.getGXDateTime(20);
                ((bool[]) buf[36])[0] = rslt.wasNull(20);
                ((string[]) buf[37])[0] = rslt.getVarchar(21);
                ((bool[]) buf[38])[0] = rslt.wasNull(21);
                ((string[]) buf[39])[0] = rslt.getString(22, 2);
                ((bool[]) buf[40])[0] = rslt.wasNull(22);
                ((string[]) buf[41])[0] = rslt.getVarchar(23);
                ((bool[]) buf[42])[0] = rslt.wasNull(23);
                ((decimal[]) buf[43])[0] = rslt.getDecimal(24);
                ((bool[]) buf[44])[0] = rslt.wasNull(24);
                ((decimal[]) buf[45])[0] = rslt.getDecimal(25);
                ((bool[]) buf[46])[0] = rslt.wasNull(25);
                ((decimal[]) buf[47])[0] = rslt.getDecimal(26);
                ((bool[]) buf[48])[0] = rslt.wasNull(26);
                ((decimal[]) buf[49])[0] = rslt.getDecimal(27);
                ((bool[]) buf[50])[0] = rslt.wasNull(27);
                ((decimal[]) buf[51])[0] = rslt.getDecimal(28);
                ((bool[]) buf[52])[0] = rslt.wasNull(28);
                ((decimal[]) buf[53])[0] = rslt.getDecimal(29);
                ((bool[]) buf[54])[0] = rslt.wasNull(29);
                ((decimal[]) buf[55])[0] = rslt.getDecimal(30);
                ((bool[]) buf[56])[0] = rslt.wasNull(30);
                ((decimal[]) buf[57])[0] = rslt.getDecimal(31);
                ((bool[]) buf[58])[0] = rslt.wasNull(31);
                ((string[]) buf[59])[0] = rslt.getString(32, 10);
                ((bool[]) buf[60])[0] = rslt.wasNull(32);
                ((DateTime[]) buf[61])[0] = rslt.getGXDate(33);
                ((bool[]) buf[62])[0] = rslt.wasNull(33);
                ((string[]) buf[63])[0] = rslt.getVarchar(34);
                ((bool[]) buf[64])[0] = rslt.wasNull(34);
                ((string[]) buf[65])[0] = rslt.getString(35, 50);
                ((bool[]) buf[66])[0] = rslt.wasNull(35);
                ((decimal[]) buf[67])[0] = rslt.getDecimal(36);
                ((bool[]) buf[68])[0] = rslt.wasNull(36);
                ((string[]) buf[69])[0] = rslt.getVarchar(37);
                ((bool[]) buf[70])[0] = rslt.wasNull(37);
                ((string[]) buf[71])[0] = rslt.getVarchar(38);
                ((bool[]) buf[72])[0] = rslt.wasNull(38);
                ((string[]) buf[73])[0] = rslt.getVarchar(39);
                ((bool[]) buf[74])[0] = rslt.wasNull(39);
                ((string[]) buf[75])[0] = rslt.getLongVarchar(40);
                ((bool[]) buf[76])[0] = rslt.wasNull(40);
                return;
       }
    }

 }

}
