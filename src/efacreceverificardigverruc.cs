/*
 * Validates the last of 12 digits. It right-trims the input, turns each remaining space into '0'
 * and requires exactly 12 digits. It then weights the first eleven by the digits of "43298765432"
 * and compares a modulo-11 result with the twelfth.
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
   public class efacreceverificardigverruc : GXProcedure
   {
      public efacreceverificardigverruc( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public bool executeUdp( string aP0_RUC )
      {
         this.AV8RUC = aP0_RUC;
         this.AV9Valido = false ;
         initialize();
         executePrivate();
         return AV9Valido ;
      }

      void executePrivate( )
      {
         // Only trailing spaces are dropped; leading or inner spaces become zeros and count toward
         // the 12 digits.
         AV10Digitos = StringUtil.StringReplace( StringUtil.RTrim( AV8RUC), " ", "0");
         if ( System.Text.RegularExpressions.Regex.IsMatch( AV10Digitos, "^[0-9]{12}$") )
         {
            AV11Suma = 0;
            AV12i = 0;
            while ( AV12i < 11 )
            {
               AV11Suma = (int)(AV11Suma+(AV10Digitos[AV12i]-'0')*("43298765432"[AV12i]-'0'));
               AV12i = (short)(AV12i+1);
            }
            // The left side ranges 0 to 10, and 10 never equals one digit, so a remainder of 1
            // always fails. Example: "210000000000" gives 2·4+1·3 = 11, remainder 0, result 0,
            // which matches the last digit.
            AV9Valido = ( ( 11 - AV11Suma % 11 ) % 11 == AV10Digitos[11]-'0' );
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
         AV10Digitos = "";
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private short AV12i ;
      private int AV11Suma ;
      private string AV8RUC ;
      private string AV10Digitos ;
      private bool AV9Valido ;
   }

}
