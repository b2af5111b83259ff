/*
 * Formats a date as the year, then a dash, the two-digit month, another dash and the two-digit
 * day. prcconvnumeroastring2d supplies the zero-padded month and day.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class prcfechaastring : GXProcedure
   {
      public prcfechaastring( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( DateTime aP0_Fecha ,
                           out string aP1_FechaString )
      {
         this.AV8Fecha = aP0_Fecha;
         this.AV9FechaString = "" ;
         initialize();
         executePrivate();
         aP1_FechaString=this.AV9FechaString;
      }

      void executePrivate( )
      {
         GXt_char1 = "";
         new prcconvnumeroastring2d(context ).execute( ((short)(DateTimeUtil.Month( AV8Fecha ))), out  GXt_char1) ;
         GXt_char2 = "";
         new prcconvnumeroastring2d(context ).execute( ((short)(DateTimeUtil.Day( AV8Fecha ))), out  GXt_char2) ;
         // The year is written with width 4 and trimmed, so month 3 and day 5 produce the year
         // followed by "-03-05". Years below 1000 are not padded.
         AV9FechaString = StringUtil.Trim( StringUtil.Str( (decimal)(DateTimeUtil.Year( AV8Fecha )), 4, 0)) + "-" + GXt_char1 + "-" + GXt_char2;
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
         GXt_char1 = "";
         GXt_char2 = "";
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private string GXt_char1 ;
      private string GXt_char2 ;
      private DateTime AV8Fecha ;
      private string AV9FechaString ;
   }

}
