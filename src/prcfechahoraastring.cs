/*
 * Turns one DateTime into text of the form year-month-dayThour:minute:secondZ. The month, day,
 * hour, minute and second are each rendered by prcconvnumeroastring2d, and the year is formatted
 * here. The time of day is used exactly as given, and the Z is appended as plain text. execute and
 * executeUdp call initialize and then executePrivate on this instance. executeSubmit does the same
 * setup on a fresh instance and queues it to the thread pool.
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
	public class prcfechahoraastring : GXProcedure
	{
		/// <summary>
		/// Standalone use creates its own context, so IsMain is true and cleanup closes that
		/// context's connections.
		/// </summary>
		public prcfechahoraastring( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		/// <summary>
		/// Runs inside a caller's context; IsMain is false, so the caller's connections are left
		/// open.
		/// </summary>
		public prcfechahoraastring( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( DateTime aP0_FechaHora ,
							 out string aP1_FechaHoraString )
		{
			this.AV8FechaHora = aP0_FechaHora;
			this.AV9FechaHoraString = "" ;
			initialize();
			executePrivate();
			aP1_FechaHoraString=this.AV9FechaHoraString;
		}

		public string executeUdp( DateTime aP0_FechaHora )
		{
			this.AV8FechaHora = aP0_FechaHora;
			this.AV9FechaHoraString = "" ;
			initialize();
			executePrivate();
			aP1_FechaHoraString=this.AV9FechaHoraString;
			return AV9FechaHoraString ;
		}

		public void executeSubmit( DateTime aP0_FechaHora ,
								   out string aP1_FechaHoraString )
		{
			prcfechahoraastring objprcfechahoraastring;
			objprcfechahoraastring = new prcfechahoraastring();
			objprcfechahoraastring.AV8FechaHora = aP0_FechaHora;
			objprcfechahoraastring.AV9FechaHoraString = "" ;
			objprcfechahoraastring.context.SetSubmitInitialConfig(context);
			objprcfechahoraastring.initialize();
			// The work runs later on a pool thread. The out value below is read from this
			// instance's field, not from the queued one.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback( executePrivateCatch ),objprcfechahoraastring);
			aP1_FechaHoraString=this.AV9FechaHoraString;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((prcfechahoraastring)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			// The date parts are read from this time-stripped copy, and the time parts from the
			// original input.
			AV10Fecha = DateTimeUtil.ResetTime( AV8FechaHora ) ;
			GXt_char1 = AV11horaString;
			// The temp is seeded before the call, but the out parameter replaces it.
			new prcconvnumeroastring2d(context ).execute( ((short)(DateTimeUtil.Hour( AV8FechaHora ))), out  GXt_char1) ;
			GXt_char2 = AV11horaString;
			new prcconvnumeroastring2d(context ).execute( ((short)(DateTimeUtil.Minute( AV8FechaHora ))), out  GXt_char2) ;
			GXt_char3 = AV11horaString;
			new prcconvnumeroastring2d(context ).execute( ((short)(DateTimeUtil.Second( AV8FechaHora ))), out  GXt_char3) ;
			// If the helper returns 09, 05 and 07, the time part becomes 09:05:07.
			AV11horaString = "" + GXt_char1 + ":" + GXt_char2 + ":" + GXt_char3;
			// GXt_char3 and GXt_char2 are reused for month and day. This works only because the
			// time string was already assembled on the line above.
			GXt_char3 = AV9FechaHoraString;
			new prcconvnumeroastring2d(context ).execute( ((short)(DateTimeUtil.Month( AV10Fecha ))), out  GXt_char3) ;
			GXt_char2 = AV9FechaHoraString;
			new prcconvnumeroastring2d(context ).execute( ((short)(DateTimeUtil.Day( AV10Fecha ))), out  GXt_char2) ;
			// Str writes the year with no decimals, padded to width 10, and Trim strips the
			// padding. The year is therefore not zero-padded, so a year below 1000 gives fewer
			// than four digits.
			AV9FechaHoraString = StringUtil.Trim( StringUtil.Str( (decimal)(DateTimeUtil.Year( AV10Fecha )), 10, 0)) + "-" + GXt_char3 + "-" + GXt_char2 + "T" + AV11horaString + "Z";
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
		/// Clears the temporaries and the context error code; every entry point runs this before
		/// the main logic.
		/// </summary>
		public override void initialize( )
		{
			AV10Fecha = (DateTime)(DateTime.MinValue);
			AV11horaString = "";
			GXt_char1 = "";
			GXt_char3 = "";
			GXt_char2 = "";
			context.Gx_err = 0;
		}

		private string GXt_char1 ;
		private string GXt_char3 ;
		private string GXt_char2 ;
		private DateTime AV8FechaHora ;
		private DateTime AV10Fecha ;
		private string AV9FechaHoraString ;
		private string AV11horaString ;
		private string aP1_FechaHoraString ;
	}

}
