/*
 * Validates one invoice header row, selected by company id, registration date and header id, and
 * reports an error flag plus a description. Cursor P001A2, defined in prcvalidadatos__default,
 * fills one-element buffer arrays that initialize shares with the DataStoreProvider, and
 * executePrivate copies them into fields before running its checks in sequence. Every failing
 * check sets the flag and overwrites the description, so only the message of the last failure
 * checked is returned. The currency and payable-total checks run only when nothing earlier failed.
 * If no row matches, the flag stays false and the description empty.
 */
using GeneXus.Utils;
using GeneXus.Resources;
using GeneXus.Application;
using GeneXus.Metadata;
using GeneXus.Cryptography;
using System;
using System.Xml.Serialization;
using System.Data.SqlClient ;
using System.Data.SqlTypes ;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs {
	public class prcvalidadatos : GXProcedure
	{
		/// <summary>
		/// Standalone use creates its own context and binds the Default data store; IsMain true
		/// makes cleanup close the connections.
		/// </summary>
		public prcvalidadatos( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		/// <summary>
		/// Shares the caller's context and its Default data store; IsMain false leaves the
		/// connections open for the caller.
		/// </summary>
		public prcvalidadatos( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsDefault = context.GetDataStore("Default");
		}

		public void release( )
		{
		}

		/// <summary>
		/// Inputs are stored and both outputs cleared before initialize. initialize must run before
		/// executePrivate because it creates the cursor provider and its buffers.
		/// </summary>
		public void execute( long aP0_EmpresaId ,
							 DateTime aP1_FEFechaAlta ,
							 long aP2_FECabId ,
							 out string aP3_errDescription ,
							 out bool aP4_error )
		{
			this.AV15EmpresaId = aP0_EmpresaId;
			this.AV16FEFechaAlta = aP1_FEFechaAlta;
			this.AV8FECabId = aP2_FECabId;
			this.AV17errDescription = "" ;
			this.AV10error = false ;
			initialize();
			executePrivate();
			aP3_errDescription=this.AV17errDescription;
			aP4_error=this.AV10error;
		}

		/// <summary>
		/// Same flow as execute, but the error flag is the return value and the description comes
		/// back through the out parameter.
		/// </summary>
		public bool executeUdp( long aP0_EmpresaId ,
								DateTime aP1_FEFechaAlta ,
								long aP2_FECabId ,
								out string aP3_errDescription )
		{
			this.AV15EmpresaId = aP0_EmpresaId;
			this.AV16FEFechaAlta = aP1_FEFechaAlta;
			this.AV8FECabId = aP2_FECabId;
			this.AV17errDescription = "" ;
			this.AV10error = false ;
			initialize();
			executePrivate();
			aP3_errDescription=this.AV17errDescription;
			aP4_error=this.AV10error;
			return AV10error ;
		}

		/// <summary>
		/// The queued instance gets its own context, copied from this one's submit configuration.
		/// The outputs below come from this instance's fields, not from the queued run.
		/// </summary>
		public void executeSubmit( long aP0_EmpresaId ,
								   DateTime aP1_FEFechaAlta ,
								   long aP2_FECabId ,
								   out string aP3_errDescription ,
								   out bool aP4_error )
		{
			prcvalidadatos objprcvalidadatos;
			objprcvalidadatos = new prcvalidadatos();
			objprcvalidadatos.AV15EmpresaId = aP0_EmpresaId;
			objprcvalidadatos.AV16FEFechaAlta = aP1_FEFechaAlta;
			objprcvalidadatos.AV8FECabId = aP2_FECabId;
			objprcvalidadatos.AV17errDescription = "" ;
			objprcvalidadatos.AV10error = false ;
			objprcvalidadatos.context.SetSubmitInitialConfig(context);
			objprcvalidadatos.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback( executePrivateCatch ),objprcvalidadatos);
			aP3_errDescription=this.AV17errDescription;
			aP4_error=this.AV10error;
		}

		/// <summary>
		/// Runs on the pool thread; any exception is written to the event log under Design and then
		/// thrown again.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((prcvalidadatos)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			// Reset here so that a run finding no row reports no error.
			AV10error = false;
			/* Using cursor P001A2 */
			pr_default.execute(0, new Object[] {AV15EmpresaId, AV16FEFechaAlta, AV8FECabId});
			// The loop stops on status 101. Because of the break at the end of the body, at most
			// one row is examined even if several match.
			while ( (pr_default.getStatus(0) != 101) )
			{
				// Each value is copied from index 0 of the buffers that getResults fills. The
				// n-prefixed flags record SQL NULL, but the checks below use only the values.
				A3FECabId = P001A2_A3FECabId[0];
				A2FEFechaAlta = P001A2_A2FEFechaAlta[0];
				A1EmpresaId = P001A2_A1EmpresaId[0];
				A14FEEMIRUCEmisor = P001A2_A14FEEMIRUCEmisor[0];
				n14FEEMIRUCEmisor = P001A2_n14FEEMIRUCEmisor[0];
				A4FEIDDocTipoCFE = P001A2_A4FEIDDocTipoCFE[0];
				n4FEIDDocTipoCFE = P001A2_n4FEIDDocTipoCFE[0];
				A42FETOTMntNetoIVAOtra = P001A2_A42FETOTMntNetoIVAOtra[0];
				n42FETOTMntNetoIVAOtra = P001A2_n42FETOTMntNetoIVAOtra[0];
				A41FETOTMntNetoIVATasaBasica = P001A2_A41FETOTMntNetoIVATasaBasica[0];
				n41FETOTMntNetoIVATasaBasica = P001A2_n41FETOTMntNetoIVATasaBasica[0];
				A40FETOTMntNetoIvaTasaMin = P001A2_A40FETOTMntNetoIvaTasaMin[0];
				n40FETOTMntNetoIvaTasaMin = P001A2_n40FETOTMntNetoIvaTasaMin[0];
				A39FETOTMntIVaenSusp = P001A2_A39FETOTMntIVaenSusp[0];
				n39FETOTMntIVaenSusp = P001A2_n39FETOTMntIVaenSusp[0];
				A38FETOTMntImpuestoPerc = P001A2_A38FETOTMntImpuestoPerc[0];
				n38FETOTMntImpuestoPerc = P001A2_n38FETOTMntImpuestoPerc[0];
				A37FETOTMntExpoyAsim = P001A2_A37FETOTMntExpoyAsim[0];
				n37FETOTMntExpoyAsim = P001A2_n37FETOTMntExpoyAsim[0];
				A36FETOTMntNoGrv = P001A2_A36FETOTMntNoGrv[0];
				n36FETOTMntNoGrv = P001A2_n36FETOTMntNoGrv[0];
				A35FETOTTpoCambio = P001A2_A35FETOTTpoCambio[0];
				n35FETOTTpoCambio = P001A2_n35FETOTTpoCambio[0];
				A34FETOTTpoMoneda = P001A2_A34FETOTTpoMoneda[0];
				n34FETOTTpoMoneda = P001A2_n34FETOTTpoMoneda[0];
				A7FEIDDocFchEmis = P001A2_A7FEIDDocFchEmis[0];
				n7FEIDDocFchEmis = P001A2_n7FEIDDocFchEmis[0];
				A25FERECTipoDocRecep = P001A2_A25FERECTipoDocRecep[0];
				n25FERECTipoDocRecep = P001A2_n25FERECTipoDocRecep[0];
				A27FERECDocRecep = P001A2_A27FERECDocRecep[0];
				n27FERECDocRecep = P001A2_n27FERECDocRecep[0];
				A26FERECCodPaisRecep = P001A2_A26FERECCodPaisRecep[0];
				n26FERECCodPaisRecep = P001A2_n26FERECCodPaisRecep[0];
				A54FETOTMontoNF = P001A2_A54FETOTMontoNF[0];
				n54FETOTMontoNF = P001A2_n54FETOTMontoNF[0];
				A49FETOTMntTotRetenido = P001A2_A49FETOTMntTotRetenido[0];
				n49FETOTMntTotRetenido = P001A2_n49FETOTMntTotRetenido[0];
				A48FETOTMntTotal = P001A2_A48FETOTMntTotal[0];
				n48FETOTMntTotal = P001A2_n48FETOTMntTotal[0];
				A55FETOTMntPagar = P001A2_A55FETOTMntPagar[0];
				n55FETOTMntPagar = P001A2_n55FETOTMntPagar[0];
				// The issuer number is formatted as a width-12 string with no decimals, and is not
				// trimmed before being passed to the check-digit routine.
				AV9RucPrm = StringUtil.Str( (decimal)(A14FEEMIRUCEmisor), 12, 0);
				if ( ! new efacreceverificardigverruc(context).executeUdp( AV9RucPrm) )
				{
					AV10error = true;
					AV17errDescription = "A-40-FEEMIRUCEmisor - RUC no valido";
				}
				// The receiver-identity threshold check applies only to document types 101, 102,
				// 103, 201, 202 and 203.
				if ( ( A4FEIDDocTipoCFE == 101 ) || ( A4FEIDDocTipoCFE == 102 ) || ( A4FEIDDocTipoCFE == 103 ) || ( A4FEIDDocTipoCFE == 201 ) || ( A4FEIDDocTipoCFE == 202 ) || ( A4FEIDDocTipoCFE == 203 ) )
				{
					// Adds the seven amount columns, then converts the sum using the row's
					// currency code and exchange rate.
					AV12totalSinTransformar = A36FETOTMntNoGrv + A37FETOTMntExpoyAsim + A38FETOTMntImpuestoPerc + A39FETOTMntIVaenSusp + A40FETOTMntNetoIvaTasaMin + A41FETOTMntNetoIVATasaBasica + A42FETOTMntNetoIVAOtra;
					GXt_decimal1 = AV13total;
					new prcconvertirtotal(context ).execute(  AV12totalSinTransformar,  A34FETOTTpoMoneda,  A35FETOTTpoCambio, out  GXt_decimal1) ;
					AV13total = GXt_decimal1;
					GXt_boolean2 = AV14SUPERO;
					// prcverificaui receives the emission date and the converted total. When its
					// flag comes back true, the receiver document type must be in the range 2 to
					// 6, so 0, 1 or 7 all fail.
					new prcverificaui(context ).execute(  A7FEIDDocFchEmis,  AV13total, out  GXt_boolean2) ;
					AV14SUPERO = GXt_boolean2;
					if ( AV14SUPERO && ( A25FERECTipoDocRecep < 2 || A25FERECTipoDocRecep > 6 ) )
					{
						AV10error = true;
						AV17errDescription = "A-60-FERECTipoDocRecep - Dato inválido. Debe identificarse con 2:RUC, 3:CI, 4:Otro, 5:Pasaporte, 6:DNI";
					}
				}
				// The next three rules make receiver type, country and document mutually required.
				// With type 3, country UY and a blank document, this rule fires and then the next
				// one overwrites its message, so the A-61 text is returned.
				if ( ( A25FERECTipoDocRecep != 0 ) && ( ( StringUtil.StrCmp(StringUtil.RTrim( A26FERECCodPaisRecep), "") == 0 ) || ( StringUtil.StrCmp(StringUtil.RTrim( A27FERECDocRecep), "") == 0 ) ) )
				{
					AV10error = true;
					AV17errDescription = "A-60-FERECTipoDocRecep - Si existe tipo Doc. Receptor debe existir Código de país y Docúmento receptor ";
				}
				// RTrim makes a value of only spaces count as empty. This matters because the
				// country is read as a fixed two-character string.
				if ( ( StringUtil.StrCmp(StringUtil.RTrim( A26FERECCodPaisRecep), "") != 0 ) && ( ( A25FERECTipoDocRecep == 0 ) || ( StringUtil.StrCmp(StringUtil.RTrim( A27FERECDocRecep), "") == 0 ) ) )
				{
					AV10error = true;
					AV17errDescription = "A-61-FERECCodPaisRecep - Si existe cod pais receptor debe existir tipo doc. recep. y Docúmento receptor ";
				}
				if ( ( StringUtil.StrCmp(StringUtil.RTrim( A27FERECDocRecep), "") != 0 ) && ( ( StringUtil.StrCmp(StringUtil.RTrim( A26FERECCodPaisRecep), "") == 0 ) || ( 0 == A25FERECTipoDocRecep ) ) )
				{
					AV10error = true;
					AV17errDescription = "A-62-FERECDocRecep - Si existe Doc. Receptor debe existir Código de país y tipo doc. receptor ";
				}
				// These comparisons use the untrimmed country code as an exact match. Types 2 and
				// 3 require UY, type 6 requires AR, BR, CL or PY, and other types skip this check.
				if ( ( A25FERECTipoDocRecep == 2 ) || ( A25FERECTipoDocRecep == 3 ) )
				{
					if ( StringUtil.StrCmp(A26FERECCodPaisRecep, "UY") != 0 )
					{
						AV10error = true;
						AV17errDescription = "A-61-FERECCodPaisRecep - El país ingresado debe ser UY";
					}
				}
				else if ( A25FERECTipoDocRecep == 6 )
				{
					if ( ( StringUtil.StrCmp(A26FERECCodPaisRecep, "AR") != 0 ) && ( StringUtil.StrCmp(A26FERECCodPaisRecep, "BR") != 0 ) && ( StringUtil.StrCmp(A26FERECCodPaisRecep, "CL") != 0 ) && ( StringUtil.StrCmp(A26FERECCodPaisRecep, "PY") != 0 ) )
					{
						AV10error = true;
						AV17errDescription = "A-61-FERECCodPaisRecep - El país ingresado debe ser AR, BR, CL, PY";
					}
				}
				// For type 2 the receiver document goes through the same RUC check-digit routine
				// as the issuer.
				if ( A25FERECTipoDocRecep == 2 )
				{
					if ( ! new efacreceverificardigverruc(context).executeUdp( A27FERECDocRecep) )
					{
						AV10error = true;
						AV17errDescription = "A-62-FERECDocRecep - RUC no valido";
					}
				}
				// For type 3 the receiver document is checked with the CI routine instead.
				if ( A25FERECTipoDocRecep == 3 )
				{
					if ( ! new efacreceverificardigverci(context).executeUdp( A27FERECDocRecep) )
					{
						AV10error = true;
						AV17errDescription = "A-62-FERECDocRecep - C.I Emisor. Dígito verificador no valido";
					}
				}
				// Reached only when every earlier rule passed, so these last checks never
				// overwrite an earlier message.
				if ( ! AV10error )
				{
					GXt_boolean2 = AV10error;
					// The out value of prcmonedavalida is taken directly as the error flag, so
					// true means the currency is rejected here.
					new prcmonedavalida(context ).execute(  A34FETOTTpoMoneda, out  GXt_boolean2) ;
					AV10error = GXt_boolean2;
					if ( AV10error )
					{
						AV10error = true;
						AV17errDescription = "A-110-FETOTTpoMoneda - Moneda inválida.";
					}
					// The payable check runs even when the currency was just rejected, so its
					// message can replace the currency message.
					AV13total = A48FETOTMntTotal + A49FETOTMntTotRetenido + A54FETOTMontoNF;
					// For a non-negative total the payable must match exactly: 100 + 0 + -2 = 98
					// requires a payable of 98.
					if ( AV13total >= Convert.ToDecimal(0) )
					{
						if ( A55FETOTMntPagar != AV13total )
						{
							AV10error = true;
							AV17errDescription = "A-130-FETOTMntPagar - Dato inválido. C130=C124+C125+C129";
						}
					}
					else
					{
						// For a negative total either 0 or the exact total is accepted: 10 + 0 +
						// -15 = -5 allows a payable of 0 or -5.
						if ( ( A55FETOTMntPagar != Convert.ToDecimal( 0 )) && ( A55FETOTMntPagar != AV13total ) )
						{
							AV10error = true;
							AV17errDescription = "A-130-FETOTMntPagar - Dato inválido. C130=C124+C125+C129 o C130=0";
						}
					}
				}
				break;
			}
			// Closes cursor 0 whether or not a row was found, before cleanup releases the
			// connections.
			pr_default.close(0);
			cleanup();
		}

		public void cleanup( )
		{
			 CloseOpenCursors();
			if (IsMain)
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors()
		{
		}

		/// <summary>
		/// Allocates one-element buffers and hands these same array objects to the
		/// DataStoreProvider. getResults writes into them and executePrivate reads index 0, so
		/// replacing an array after the provider is built would disconnect it.
		/// </summary>
		public override void initialize( )
		{
			scmdbuf = "";
			P001A2_A3FECabId = new long[1] ;
			P001A2_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
			P001A2_A1EmpresaId = new long[1] ;
			P001A2_A14FEEMIRUCEmisor = new long[1] ;
			P001A2_n14FEEMIRUCEmisor = new bool[] {false} ;
			P001A2_A4FEIDDocTipoCFE = new short[1] ;
			P001A2_n4FEIDDocTipoCFE = new bool[] {false} ;
			P001A2_A42FETOTMntNetoIVAOtra = new decimal[1] ;
			P001A2_n42FETOTMntNetoIVAOtra = new bool[] {false} ;
			P001A2_A41FETOTMntNetoIVATasaBasica = new decimal[1] ;
			P001A2_n41FETOTMntNetoIVATasaBasica = new bool[] {false} ;
			P001A2_A40FETOTMntNetoIvaTasaMin = new decimal[1] ;
			P001A2_n40FETOTMntNetoIvaTasaMin = new bool[] {false} ;
			P001A2_A39FETOTMntIVaenSusp = new decimal[1] ;
			P001A2_n39FETOTMntIVaenSusp = new bool[] {false} ;
			P001A2_A38FETOTMntImpuestoPerc = new decimal[1] ;
			P001A2_n38FETOTMntImpuestoPerc = new bool[] {false} ;
			P001A2_A37FETOTMntExpoyAsim = new decimal[1] ;
			P001A2_n37FETOTMntExpoyAsim = new bool[] {false} ;
			P001A2_A36FETOTMntNoGrv = new decimal[1] ;
			P001A2_n36FETOTMntNoGrv = new bool[] {false} ;
			P001A2_A35FETOTTpoCambio = new decimal[1] ;
			P001A2_n35FETOTTpoCambio = new bool[] {false} ;
			P001A2_A34FETOTTpoMoneda = new string[] {""} ;
			P001A2_n34FETOTTpoMoneda = new bool[] {false} ;
			P001A2_A7FEIDDocFchEmis = new DateTime[] {DateTime.MinValue} ;
			P001A2_n7FEIDDocFchEmis = new bool[] {false} ;
			P001A2_A25FERECTipoDocRecep = new short[1] ;
			P001A2_n25FERECTipoDocRecep = new bool[] {false} ;
			P001A2_A27FERECDocRecep = new string[] {""} ;
			P001A2_n27FERECDocRecep = new bool[] {false} ;
			P001A2_A26FERECCodPaisRecep = new string[] {""} ;
			P001A2_n26FERECCodPaisRecep = new bool[] {false} ;
			P001A2_A54FETOTMontoNF = new decimal[1] ;
			P001A2_n54FETOTMontoNF = new bool[] {false} ;
			P001A2_A49FETOTMntTotRetenido = new decimal[1] ;
			P001A2_n49FETOTMntTotRetenido = new bool[] {false} ;
			P001A2_A48FETOTMntTotal = new decimal[1] ;
			P001A2_n48FETOTMntTotal = new bool[] {false} ;
			P001A2_A55FETOTMntPagar = new decimal[1] ;
			P001A2_n55FETOTMntPagar = new bool[] {false} ;
			A2FEFechaAlta = DateTime.MinValue;
			A34FETOTTpoMoneda = "";
			A7FEIDDocFchEmis = DateTime.MinValue;
			A27FERECDocRecep = "";
			A26FERECCodPaisRecep = "";
			AV9RucPrm = "";
			// The position of each array in this list must match the buf index that getResults
			// writes for cursor 0.
			pr_default = new DataStoreProvider(context, new prcvalidadatos__default(),
				new Object[][] {
					new Object[] {
					P001A2_A3FECabId, P001A2_A2FEFechaAlta, P001A2_A1EmpresaId, P001A2_A14FEEMIRUCEmisor, P001A2_n14FEEMIRUCEmisor, P001A2_A4FEIDDocTipoCFE, P001A2_n4FEIDDocTipoCFE, P001A2_A42FETOTMntNetoIVAOtra, P001A2_n42FETOTMntNetoIVAOtra, P001A2_A41FETOTMntNetoIVATasaBasica,
					P001A2_n41FETOTMntNetoIVATasaBasica, P001A2_A40FETOTMntNetoIvaTasaMin, P001A2_n40FETOTMntNetoIvaTasaMin, P001A2_A39FETOTMntIVaenSusp, P001A2_n39FETOTMntIVaenSusp, P001A2_A38FETOTMntImpuestoPerc, P001A2_n38FETOTMntImpuestoPerc, P001A2_A37FETOTMntExpoyAsim, P001A2_n37FETOTMntExpoyAsim, P001A2_A36FETOTMntNoGrv,
					P001A2_n36FETOTMntNoGrv, P001A2_A35FETOTTpoCambio, P001A2_n35FETOTTpoCambio, P001A2_A34FETOTTpoMoneda, P001A2_n34FETOTTpoMoneda, P001A2_A7FEIDDocFchEmis, P001A2_n7FEIDDocFchEmis, P001A2_A25FERECTipoDocRecep, P001A2_n25FERECTipoDocRecep, P001A2_A27FERECDocRecep,
					P001A2_n27FERECDocRecep, P001A2_A26FERECCodPaisRecep, P001A2_n26FERECCodPaisRecep, P001A2_A54FETOTMontoNF, P001A2_n54FETOTMontoNF, P001A2_A49FETOTMntTotRetenido, P001A2_n49FETOTMntTotRetenido, P001A2_A48FETOTMntTotal, P001A2_n48FETOTMntTotal, P001A2_A55FETOTMntPagar,
					P001A2_n55FETOTMntPagar
					}
				}
			);
			context.Gx_err = 0;
		}

		private string scmdbuf ;
		private short A4FEIDDocTipoCFE ;
		private short A25FERECTipoDocRecep ;
		private long AV15EmpresaId ;
		private long AV8FECabId ;
		private long A3FECabId ;
		private long A1EmpresaId ;
		private long A14FEEMIRUCEmisor ;
		private decimal A42FETOTMntNetoIVAOtra ;
		private decimal A41FETOTMntNetoIVATasaBasica ;
		private decimal A40FETOTMntNetoIvaTasaMin ;
		private decimal A39FETOTMntIVaenSusp ;
		private decimal A38FETOTMntImpuestoPerc ;
		private decimal A37FETOTMntExpoyAsim ;
		private decimal A36FETOTMntNoGrv ;
		private decimal A35FETOTTpoCambio ;
		private decimal A54FETOTMontoNF ;
		private decimal A49FETOTMntTotRetenido ;
		private decimal A48FETOTMntTotal ;
		private decimal A55FETOTMntPagar ;
		private decimal AV12totalSinTransformar ;
		private decimal AV13total ;
		private decimal GXt_decimal1 ;
		private string AV9RucPrm ;
		private DateTime AV16FEFechaAlta ;
		private DateTime A2FEFechaAlta ;
		private DateTime A7FEIDDocFchEmis ;
		/// <summary>
		/// Output flag. Any failing rule sets it, and only the currency check can also clear it, by
		/// copying the helper's result.
		/// </summary>
		private bool AV10error ;
		private bool n14FEEMIRUCEmisor ;
		private bool n4FEIDDocTipoCFE ;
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
		private bool n25FERECTipoDocRecep ;
		private bool n27FERECDocRecep ;
		private bool n26FERECCodPaisRecep ;
		private bool n54FETOTMontoNF ;
		private bool n49FETOTMntTotRetenido ;
		private bool n48FETOTMntTotal ;
		private bool n55FETOTMntPagar ;
		private bool AV14SUPERO ;
		private bool GXt_boolean2 ;
		private string A34FETOTTpoMoneda ;
		private string A27FERECDocRecep ;
		private string A26FERECCodPaisRecep ;
		/// <summary>
		/// Holds only the most recent failure message; earlier messages are overwritten.
		/// </summary>
		private string AV17errDescription ;
		private string aP3_errDescription ;
		private bool aP4_error ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		private long[] P001A2_A3FECabId ;
		private DateTime[] P001A2_A2FEFechaAlta ;
		private long[] P001A2_A1EmpresaId ;
		private long[] P001A2_A14FEEMIRUCEmisor ;
		private bool[] P001A2_n14FEEMIRUCEmisor ;
		private short[] P001A2_A4FEIDDocTipoCFE ;
		private bool[] P001A2_n4FEIDDocTipoCFE ;
		private decimal[] P001A2_A42FETOTMntNetoIVAOtra ;
		private bool[] P001A2_n42FETOTMntNetoIVAOtra ;
		private decimal[] P001A2_A41FETOTMntNetoIVATasaBasica ;
		private bool[] P001A2_n41FETOTMntNetoIVATasaBasica ;
		private decimal[] P001A2_A40FETOTMntNetoIvaTasaMin ;
		private bool[] P001A2_n40FETOTMntNetoIvaTasaMin ;
		private decimal[] P001A2_A39FETOTMntIVaenSusp ;
		private bool[] P001A2_n39FETOTMntIVaenSusp ;
		private decimal[] P001A2_A38FETOTMntImpuestoPerc ;
		private bool[] P001A2_n38FETOTMntImpuestoPerc ;
		private decimal[] P001A2_A37FETOTMntExpoyAsim ;
		private bool[] P001A2_n37FETOTMntExpoyAsim ;
		private decimal[] P001A2_A36FETOTMntNoGrv ;
		private bool[] P001A2_n36FETOTMntNoGrv ;
		private decimal[] P001A2_A35FETOTTpoCambio ;
		private bool[] P001A2_n35FETOTTpoCambio ;
		private string[] P001A2_A34FETOTTpoMoneda ;
		private bool[] P001A2_n34FETOTTpoMoneda ;
		private DateTime[] P001A2_A7FEIDDocFchEmis ;
		private bool[] P001A2_n7FEIDDocFchEmis ;
		private short[] P001A2_A25FERECTipoDocRecep ;
		private bool[] P001A2_n25FERECTipoDocRecep ;
		private string[] P001A2_A27FERECDocRecep ;
		private bool[] P001A2_n27FERECDocRecep ;
		private string[] P001A2_A26FERECCodPaisRecep ;
		private bool[] P001A2_n26FERECCodPaisRecep ;
		private decimal[] P001A2_A54FETOTMontoNF ;
		private bool[] P001A2_n54FETOTMontoNF ;
		private decimal[] P001A2_A49FETOTMntTotRetenido ;
		private bool[] P001A2_n49FETOTMntTotRetenido ;
		private decimal[] P001A2_A48FETOTMntTotal ;
		private bool[] P001A2_n48FETOTMntTotal ;
		private decimal[] P001A2_A55FETOTMntPagar ;
		private bool[] P001A2_n55FETOTMntPagar ;
	}

	/// <summary>
	/// Describes cursor P001A2 for the DataStoreProvider: its SQL, how rows map into the buffers,
	/// and how parameters are bound.
	/// </summary>
	public class prcvalidadatos__default : DataStoreHelperBase, IDataStoreHelper
	{
		/// <summary>
		/// Builds the cursor definitions if needed and wraps definition 0 as a forward-reading
		/// cursor.
		/// </summary>
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			new ForEachCursor(def[0])
			};
		}

		/// <summary>
		/// Static, so the definition array is shared by every instance and built once on first use.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			   def = new CursorDef[] {
					   new CursorDef(@"P001A2", "SELECT T1.FECabId, T1.FEFechaAlta, T1.EmpresaId, T1.FEEMIRUCEmisor, T1.FEIDDocTipoCFE, T1.FETOTMntNetoIVAOtra, T1.FETOTMntNetoIVATasaBasica, T1.FETOTMntNetoIvaTasaMin, T1.FETOTMntIVaenSusp, T1.FETOTMntImpuestoPerc, T1.FETOTMntExpoyAsim, T1.FETOTMntNoGrv, T1.FETOTTpoCambio, T1.FETOTTpoMoneda, T1.FEIDDocFchEmis, T1.FERECTipoDocRecep, T1.FERECDocRecep, T1.FERECCodPaisRecep, T1.FETOTMontoNF, T1.FETOTMntTotRetenido, T1.FETOTMntTotal, T1.FETOTMntPagar FROM [e-fact_CFELocal] T1 WITH (NOLOCK) WHERE (T1.EmpresaId = :AV15EmpresaId) AND (T1.FEFechaAlta = :AV16FEFechaAlta) AND (T1.FECabId = :AV8FECabId) ORDER BY T1.EmpresaId, T1.FEFechaAlta, T1.FECabId ",true, GxErrorMask.GX_NOMASK, false, this,0,true,false )
				  };
		}

		/// <summary>
		/// Column n of the select goes to the next buffer slot. Each nullable column is followed by
		/// its wasNull flag; the first three key columns have none. Strings are read with lengths
		/// 3, 20 and 2.
		/// </summary>
		public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
		{
			switch ( cursor )
			{
						case 0 :
							((long[]) buf[0])[0] = rslt.getLong(1);
							((DateTime[]) buf[1])[0] = rslt.getGXDate(2);
							((long[]) buf[2])[0] = rslt.getLong(3);
							((long[]) buf[3])[0] = rslt.getLong(4);
							((bool[]) buf[4])[0] = rslt.wasNull(4);
							((short[]) buf[5])[0] = rslt.getShort(5);
							((bool[]) buf[6])[0] = rslt.wasNull(5);
							((decimal[]) buf[7])[0] = rslt.getDecimal(6);
							((bool[]) buf[8])[0] = rslt.wasNull(6);
							((decimal[]) buf[9])[0] = rslt.getDecimal(7);
							((bool[]) buf[10])[0] = rslt.wasNull(7);
							((decimal[]) buf[11])[0] = rslt.getDecimal(8);
							((bool[]) buf[12])[0] = rslt.wasNull(8);
							((decimal[]) buf[13])[0] = rslt.getDecimal(9);
							((bool[]) buf[14])[0] = rslt.wasNull(9);
							((decimal[]) buf[15])[0] = rslt.getDecimal(10);
							((bool[]) buf[16])[0] = rslt.wasNull(10);
							((decimal[]) buf[17])[0] = rslt.getDecimal(11);
							((bool[]) buf[18])[0] = rslt.wasNull(11);
							((decimal[]) buf[19])[0] = rslt.getDecimal(12);
							((bool[]) buf[20])[0] = rslt.wasNull(12);
							((decimal[]) buf[21])[0] = rslt.getDecimal(13);
							((bool[]) buf[22])[0] = rslt.wasNull(13);
							((string[]) buf[23])[0] = rslt.getString(14, 3);
							((bool[]) buf[24])[0] = rslt.wasNull(14);
							((DateTime[]) buf[25])[0] = rslt.getGXDate(15);
							((bool[]) buf[26])[0] = rslt.wasNull(15);
							((short[]) buf[27])[0] = rslt.getShort(16);
							((bool[]) buf[28])[0] = rslt.wasNull(16);
							((string[]) buf[29])[0] = rslt.getString(17, 20);
							((bool[]) buf[30])[0] = rslt.wasNull(17);
							((string[]) buf[31])[0] = rslt.getString(18, 2);
							((bool[]) buf[32])[0] = rslt.wasNull(18);
							((decimal[]) buf[33])[0] = rslt.getDecimal(19);
							((bool[]) buf[34])[0] = rslt.wasNull(19);
							((decimal[]) buf[35])[0] = rslt.getDecimal(20);
							((bool[]) buf[36])[0] = rslt.wasNull(20);
							((decimal[]) buf[37])[0] = rslt.getDecimal(21);
							((bool[]) buf[38])[0] = rslt.wasNull(21);
							((decimal[]) buf[39])[0] = rslt.getDecimal(22);
							((bool[]) buf[40])[0] = rslt.wasNull(22);
							break;
			}
		}

		/// <summary>
		/// Binds parameters 1 to 3 from parms in the order passed to execute; the date is bound as
		/// a datetime.
		/// </summary>
		public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
		{
			switch ( cursor )
			{
						case 0 :
							stmt.SetParameter(1, (long)parms[0]);
							stmt.SetParameterDatetime(2, (DateTime)parms[1]);
							stmt.SetParameter(3, (long)parms[2]);
							break;
			}
		}

		public IDataStoreHelper getDataStoreHelper( )
		{
			// Returns the helper held by the base class.
			return dataStoreHelper;
		}

	}

}
