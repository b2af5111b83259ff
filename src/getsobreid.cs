/*
 * Computes the next Sobre id for a company as the highest SobreId stored for that company plus
 * one. The query comes from getsobreid__default as one MAX cursor filtered by company. Its result
 * lands in a one-element buffer that executePrivate reads, increments and returns through the out
 * parameter. Nothing is inserted here.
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
   public class getsobreid : GXProcedure
   {
      public getsobreid( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( long aP0_EmpresaId ,
                           out long aP1_SobreId )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9SobreId = 0 ;
         initialize();
         executePrivate();
         aP1_SobreId=this.AV9SobreId;
      }

      void executePrivate( )
      {
         /* Using cursor P000F2 */
         pr_default.execute(0, new Object[] {AV8EmpresaId});
         // The aggregate returns a single value, so the buffer is read directly with no row loop.
         A157SobreId = P000F2_A157SobreId[0];
         pr_default.close(0);
         // For example, if the company's highest SobreId is 7, the result is 8.
         AV9SobreId = (long)(A157SobreId+1);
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
         P000F2_A157SobreId = new long[1] ;
         pr_default = new DataStoreProvider(context, new getsobreid__default(),
            new Object[][] {
                new Object[] {
               P000F2_A157SobreId
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private long AV8EmpresaId ;
      private long AV9SobreId ;
      private long A157SobreId ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private long[] P000F2_A157SobreId ;
   }

   /// <summary>
   /// Defines the one MAX query used by getsobreid. The definition is built once into the static
   /// def and shared by later calls.
   /// </summary>
   public class getsobreid__default : DataStoreHelperBase, IDataStoreHelper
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
            Object[] prmP000F2;
            prmP000F2 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,12,0)
            };
            // Only EmpresaId restricts the rows, so each company has its own id sequence.
            def= new CursorDef[] {
                new CursorDef("P000F2", "SELECT MAX([SobreId]) FROM [Sobre] WHERE [EmpresaId] = @AV8EmpresaId ", GxErrorMask.GX_NOMASK,prmP000F2,1, GxCacheFrequency.OFF ,false,true )
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Column 1 is the maximum, and it is copied into buffer slot 0.
               case 0 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  return;
         }
      }

   }

}
