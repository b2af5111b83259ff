/*
 * Turns a short number into text of at least two characters by adding a leading zero when needed.
 * This is used for parts of a date.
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
   public class prcconvnumeroastring2d : GXProcedure
   {
      public prcconvnumeroastring2d( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( short aP0_Numero ,
                           out string aP1_NumeroString )
      {
         this.AV8Numero = aP0_Numero;
         this.AV9NumeroString = "" ;
         initialize();
         executePrivate();
         aP1_NumeroString=this.AV9NumeroString;
      }

      void executePrivate( )
      {
         // Str formats the value with width 4 and no decimals, and Trim removes the padding. So 7
         // becomes "7", 12 becomes "12" and 123 becomes "123".
         AV9NumeroString = StringUtil.Trim( StringUtil.Str( (decimal)(AV8Numero), 4, 0));
         // Only one-character results get a zero in front, so 7 becomes "07", while two-character
         // results such as "12" or "-5" are left as they are.
         if ( StringUtil.Len( AV9NumeroString) < 2 )
         {
            AV9NumeroString = "0" + AV9NumeroString;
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

      private short AV8Numero ;
      private string AV9NumeroString ;
   }

}
