/*
 * Decides whether an amount exceeds a ceiling that is stated as a count of indexed units on a
 * given date. execute stores the date and total and calls initialize, which builds the data store
 * provider and the one-slot buffer its single cursor fills. It then calls executePrivate, which
 * reads the count from the TOPE_UI parameter and fetches the unit value in force on that date. It
 * compares the total with count times value and returns the flag through the out argument.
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
   public class prcverificaui : GXProcedure
   {
      public prcverificaui( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( DateTime aP0_Fecha ,
                           decimal aP1_Total ,
                           out bool aP2_Supera )
      {
         this.AV8Fecha = aP0_Fecha;
         this.AV9Total = aP1_Total;
         this.AV10Supera = false ;
         // This must run before executePrivate, because it creates pr_default and the buffer that
         // cursor 0 writes into.
         initialize();
         executePrivate();
         aP2_Supera=this.AV10Supera;
      }

      void executePrivate( )
      {
         GXt_char1 = "";
         new prcgetparm(context ).execute(  "TOPE_UI", out  GXt_char1) ;
         AV11TopeUI = NumberUtil.Val( GXt_char1, ".");
         // If no row is dated on or before AV8Fecha, the loop body never runs and this stays 0.
         // The ceiling is then 0, so any positive total exceeds it.
         AV12UIValor = 0;
         /* Using cursor P000J2 */
         pr_default.execute(0, new Object[] {AV8Fecha});
         // The query returns at most one row, the latest UIFecha not after the date, and the break
         // stops after reading it.
         while ( (pr_default.getStatus(0) != 101) )
         {
            AV12UIValor = P000J2_A33UIValor[0];
            /* Exiting from a For First loop. */
            if (true) break;
         }
         pr_default.close(0);
         // The comparison is strict. With TOPE_UI "10" and UIValor 5.5 the ceiling is 55: a total
         // of 55 gives false and 55.01 gives true.
         AV10Supera = ( AV9Total > AV11TopeUI * AV12UIValor );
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
         // This has one slot because getResults copies column 1 of the row read into element 0.
         P000J2_A33UIValor = new decimal[1] ;
         pr_default = new DataStoreProvider(context, new prcverificaui__default(),
            new Object[][] {
                new Object[] {
               P000J2_A33UIValor
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private decimal AV9Total ;
      private decimal AV11TopeUI ;
      private decimal AV12UIValor ;
      private string GXt_char1 ;
      private DateTime AV8Fecha ;
      private bool AV10Supera ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private decimal[] P000J2_A33UIValor ;
   }

   public class prcverificaui__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
       };
      }

      /// <summary>
      /// The definitions are static, so they are built once on the first getCursors call and shared
      /// by every instance afterwards.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP000J2;
            prmP000J2 = new Object[] {
            new ParDef("AV8Fecha",GXType.Date,8,0)
            };
            def= new CursorDef[] {
                new CursorDef("P000J2", "SELECT TOP 1 [UIValor] FROM [UnidadIndexada] WHERE [UIFecha] <= @AV8Fecha ORDER BY [UIFecha] DESC ", GxErrorMask.GX_NOMASK,prmP000J2,1, GxCacheFrequency.OFF ,false,true )
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Cursor 0 is P000J2, and its only column is UIValor.
               case 0 :
                  ((decimal[]) buf[0])[0] = rslt.getDecimal(1);
                  return;
         }
      }

   }

}
