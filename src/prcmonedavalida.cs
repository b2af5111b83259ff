/*
 * Checks whether a currency code matches the ISO currency symbol of the region of any specific
 * .NET culture, and returns true in Invalida when none does.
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
   public class prcmonedavalida : GXProcedure
   {
      public prcmonedavalida( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_TpoMoneda ,
                           out bool aP1_Invalida )
      {
         this.AV8TpoMoneda = aP0_TpoMoneda;
         this.AV9Invalida = false ;
         initialize();
         executePrivate();
         aP1_Invalida=this.AV9Invalida;
      }

      void executePrivate( )
      {
         // Assumes invalid until a match is found, so an empty culture list also returns true.
         AV9Invalida = true;
         foreach ( System.Globalization.CultureInfo AV10Cultura in System.Globalization.CultureInfo.GetCultures( System.Globalization.CultureTypes.SpecificCultures) )
         {
            // The input is trimmed before the comparison, so " USD" is compared as "USD". A StrCmp
            // result of 0 counts as a match, and the loop stops at the first one.
            if ( StringUtil.StrCmp(new System.Globalization.RegionInfo( AV10Cultura.Name).ISOCurrencySymbol, StringUtil.Trim( AV8TpoMoneda)) == 0 )
            {
               AV9Invalida = false;
               if (true) break;
            }
         }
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

      private string AV8TpoMoneda ;
      private bool AV9Invalida ;
   }

}
