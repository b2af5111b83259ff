/*
 * Converts an amount to pesos. When the currency code is UYU or blank, the amount is kept as it
 * is. Otherwise it is multiplied by the exchange rate.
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
   public class prcconvertirtotal : GXProcedure
   {
      public prcconvertirtotal( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( decimal aP0_Total ,
                           string aP1_TpoMoneda ,
                           decimal aP2_TpoCambio ,
                           out decimal aP3_TotalPesos )
      {
         this.AV8Total = aP0_Total;
         this.AV9TpoMoneda = aP1_TpoMoneda;
         this.AV10TpoCambio = aP2_TpoCambio;
         this.AV11TotalPesos = 0 ;
         initialize();
         executePrivate();
         aP3_TotalPesos=this.AV11TotalPesos;
      }

      void executePrivate( )
      {
         // The code is trimmed before comparing, so "UYU " and an empty or all-space code both
         // count as pesos, and in those cases the exchange rate is ignored.
         if ( ( StringUtil.StrCmp(StringUtil.Trim( AV9TpoMoneda), "UYU") == 0 ) || ( StringUtil.StrCmp(StringUtil.Trim( AV9TpoMoneda), "") == 0 ) )
         {
            AV11TotalPesos = AV8Total;
         }
         else
         {
            // For example, 100 at a rate of 40.5 gives 4050. With a rate of 0 the result is 0,
            // because no check is made on the rate.
            AV11TotalPesos = (decimal)(AV8Total*AV10TpoCambio);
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

      private decimal AV8Total ;
      private decimal AV10TpoCambio ;
      private decimal AV11TotalPesos ;
      private string AV9TpoMoneda ;
   }

}
