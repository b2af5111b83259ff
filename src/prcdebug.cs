/*
 * Appends a line to debug.log in the application's physical path. The line is the current server
 * time, formatted by prcfechahoraastring and trimmed, then a space, the given text and a newline.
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
   public class prcdebug : GXProcedure
   {
      public prcdebug( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_Texto )
      {
         this.AV8Texto = aP0_Texto;
         initialize();
         executePrivate();
      }

      void executePrivate( )
      {
         GXt_char1 = "";
         new prcfechahoraastring(context ).execute(  DateTimeUtil.ServerNow( context, "DEFAULT"), out  GXt_char1) ;
         // AppendAllText creates the file if it is missing and adds to it otherwise. The physical
         // path and the file name are joined with no separator added.
         System.IO.File.AppendAllText( context.GetPhysicalPath( ) + "debug.log", StringUtil.Trim( GXt_char1) + " " + AV8Texto + StringUtil.NewLine( ));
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
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private string GXt_char1 ;
      private string AV8Texto ;
   }

}
