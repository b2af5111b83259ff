/*
 * Finds the CAE range record of a company that covers a given document type, series and number,
 * and returns its dates, range limits and CAENA. A single TOP 1 query from prcdatoscae__default
 * fills five one-element buffers. executePrivate copies the first row from those buffers into the
 * out fields. CAEOK reports whether any row was found. When none is found, every output keeps the
 * default that execute set.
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
   public class prcdatoscae : GXProcedure
   {
      public prcdatoscae( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( long aP0_EmpresaId ,
                           short aP1_CAETCFE ,
                           string aP2_CAESerie ,
                           int aP3_Nro ,
                           out DateTime aP4_CAEFA ,
                           out DateTime aP5_CAEFVD ,
                           out int aP6_CAEDNro ,
                           out int aP7_CAEHNro ,
                           out long aP8_CAENA ,
                           out bool aP9_CAEOK )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9CAETCFE = aP1_CAETCFE;
         this.AV10CAESerie = aP2_CAESerie;
         this.AV11Nro = aP3_Nro;
         // These defaults are what the caller receives when no range matches: MinValue for the
         // dates, 0 for the numbers and false for CAEOK.
         this.AV12CAEFA = DateTime.MinValue ;
         this.AV13CAEFVD = DateTime.MinValue ;
         this.AV14CAEDNro = 0 ;
         this.AV15CAEHNro = 0 ;
         this.AV16CAENA = 0 ;
         this.AV17CAEOK = false ;
         initialize();
         executePrivate();
         aP4_CAEFA=this.AV12CAEFA;
         aP5_CAEFVD=this.AV13CAEFVD;
         aP6_CAEDNro=this.AV14CAEDNro;
         aP7_CAEHNro=this.AV15CAEHNro;
         aP8_CAENA=this.AV16CAENA;
         aP9_CAEOK=this.AV17CAEOK;
      }

      void executePrivate( )
      {
         /* Using cursor P000I2 */
         pr_default.execute(0, new Object[] {AV8EmpresaId, AV9CAETCFE, AV10CAESerie, AV11Nro});
         // This is a For First loop. It reads the row that the query returned, if any, and leaves
         // after the first pass.
         while ( (pr_default.getStatus(0) != 101) )
         {
            AV12CAEFA = P000I2_A147CAEFA[0];
            AV13CAEFVD = P000I2_A148CAEFVD[0];
            AV14CAEDNro = P000I2_A144CAEDNro[0];
            AV15CAEHNro = P000I2_A145CAEHNro[0];
            AV16CAENA = P000I2_A146CAENA[0];
            // CAEOK becomes true only here, so callers can check it instead of testing the dates
            // against MinValue.
            AV17CAEOK = true;
            /* Exiting from a For First loop. */
            if (true) break;
         }
         pr_default.close(0);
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
         // Each buffer is a one-element array, and its position in the list below matches the buf
         // index that getResults writes to.
         P000I2_A147CAEFA = new DateTime[] {DateTime.MinValue} ;
         P000I2_A148CAEFVD = new DateTime[] {DateTime.MinValue} ;
         P000I2_A144CAEDNro = new int[1] ;
         P000I2_A145CAEHNro = new int[1] ;
         P000I2_A146CAENA = new long[1] ;
         pr_default = new DataStoreProvider(context, new prcdatoscae__default(),
            new Object[][] {
                new Object[] {
               P000I2_A147CAEFA, P000I2_A148CAEFVD, P000I2_A144CAEDNro, P000I2_A145CAEHNro, P000I2_A146CAENA
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private short AV9CAETCFE ;
      private int AV11Nro ;
      private int AV14CAEDNro ;
      private int AV15CAEHNro ;
      private long AV8EmpresaId ;
      private long AV16CAENA ;
      private string AV10CAESerie ;
      private DateTime AV12CAEFA ;
      private DateTime AV13CAEFVD ;
      private bool AV17CAEOK ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private DateTime[] P000I2_A147CAEFA ;
      private DateTime[] P000I2_A148CAEFVD ;
      private int[] P000I2_A144CAEDNro ;
      private int[] P000I2_A145CAEHNro ;
      private long[] P000I2_A146CAENA ;
   }

   public class prcdatoscae__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
       };
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP000I2;
            prmP000I2 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,12,0) ,
            new ParDef("AV9CAETCFE",GXType.Int16,3,0) ,
            new ParDef("AV10CAESerie",GXType.VarChar,2,0) ,
            new ParDef("AV11Nro",GXType.Int32,7,0)
            };
            // A range matches when CAEDNro <= Nro <= CAEHNro, limits included. For example, a
            // range from 1 to 1000 matches numbers 1, 250 and 1000 but not 1001. When several
            // ranges match, TOP 1 takes the first in the ORDER BY, which sorts by CAERucE before
            // the type, series and lower limit.
            def= new CursorDef[] {
                new CursorDef("P000I2", "SELECT TOP 1 [CAEFA], [CAEFVD], [CAEDNro], [CAEHNro], [CAENA] FROM [CAES] WHERE ([EmpresaId] = @AV8EmpresaId) AND ([CAETCFE] = @AV9CAETCFE) AND ([CAESerie] = @AV10CAESerie) AND ([CAEDNro] <= @AV11Nro) AND ([CAEHNro] >= @AV11Nro) ORDER BY [EmpresaId], [CAERucE], [CAETCFE], [CAESerie], [CAEDNro] ", GxErrorMask.GX_NOMASK,prmP000I2,1, GxCacheFrequency.OFF ,false,true )
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // The five columns are copied in SELECT order into buffers 0 to 4, which are the
               // arrays that executePrivate reads.
               case 0 :
                  ((DateTime[]) buf[0])[0] = rslt.getGXDate(1);
                  ((DateTime[]) buf[1])[0] = rslt.getGXDate(2);
                  ((int[]) buf[2])[0] = rslt.getInt(3);
                  ((int[]) buf[3])[0] = rslt.getInt(4);
                  ((long[]) buf[4])[0] = rslt.getLong(5);
                  return;
         }
      }

   }

}
