/*
 * Validates a check digit. It removes dots and dashes from the trimmed input, requires 2 to 8
 * digits and left-pads them to 8. It then weights the first seven by the digits of "2987634" and
 * compares the result with the eighth. Any other shape, such as letters or 9 digits, returns
 * false.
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
   public class efacreceverificardigverci : GXProcedure
   {
      public efacreceverificardigverci( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public bool executeUdp( string aP0_CI )
      {
         this.AV8CI = aP0_CI;
         this.AV9Valido = false ;
         initialize();
         executePrivate();
         return AV9Valido ;
      }

      void executePrivate( )
      {
         // Example: "1.234.567-2" becomes "12345672", and the loop sums
         // 1·2+2·9+3·8+4·7+5·6+6·3+7·4 = 148.
         AV10Digitos = StringUtil.StringReplace( StringUtil.StringReplace( StringUtil.Trim( AV8CI), ".", ""), "-", "");
         if ( System.Text.RegularExpressions.Regex.IsMatch( AV10Digitos, "^[0-9]{2,8}$") )
         {
            // Padding keeps the last input digit in position 7 as the check digit, e.g. "12345"
            // becomes "00012345".
            AV10Digitos = AV10Digitos.PadLeft( 8, '0');
            AV11Suma = 0;
            AV12i = 0;
            while ( AV12i < 7 )
            {
               AV11Suma = (int)(AV11Suma+(AV10Digitos[AV12i]-'0')*("2987634"[AV12i]-'0'));
               AV12i = (short)(AV12i+1);
            }
            // For 148, (10 − 8) % 10 = 2 matches the last digit, so the example is valid; the
            // outer % 10 turns a remainder of 0 into check digit 0.
            AV9Valido = ( ( 10 - AV11Suma % 10 ) % 10 == AV10Digitos[7]-'0' );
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
      private string AV8CI ;
      private string AV10Digitos ;
      private bool AV9Valido ;
   }

}
