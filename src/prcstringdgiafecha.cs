/*
 * Parses a timestamp string in the form yyyy-MM-ddTHH:mm:ss into a DateTime, ignoring anything
 * past the 19th character after trimming.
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
   public class prcstringdgiafecha : GXProcedure
   {
      public prcstringdgiafecha( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_FechaString ,
                           out DateTime aP1_Fecha )
      {
         this.AV8FechaString = aP0_FechaString;
         // Stays MinValue for a bad string, since TryParseExact also sets its out value to
         // MinValue when it fails.
         this.AV9Fecha = DateTime.MinValue ;
         initialize();
         executePrivate();
         aP1_Fecha=this.AV9Fecha;
      }

      void executePrivate( )
      {
         // Cutting to 19 characters drops any fractional seconds or zone offset after the seconds.
         // Parsing uses the invariant culture, and with DateTimeStyles.None the result has an
         // unspecified Kind. The boolean result is not checked, so a failure shows only as
         // MinValue.
         DateTime.TryParseExact( StringUtil.Substring( StringUtil.Trim( AV8FechaString), 1, 19), "yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out AV9Fecha);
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
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private string AV8FechaString ;
      private DateTime AV9Fecha ;
   }

}
