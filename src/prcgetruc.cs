/*
 * Returns the EmpresaRUC number of the Empresa row with the given EmpresaId, or 0 when no row
 * matches. The procedure stores the id, and initialize hands a one-element long buffer to the data
 * store provider. executePrivate runs cursor 0 and copies the buffer to the out value, while
 * prcgetruc__default supplies the SQL and fills the buffer.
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
   public class prcgetruc : GXProcedure
   {
      public prcgetruc( IGxContext context )
      {
         this.context = context;
         // With IsMain false, cleanup will not close the context's connections.
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( long aP0_EmpresaId ,
                           out long aP1_EmpresaRUC )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         // 0 is what the caller gets when no Empresa row matches.
         this.AV9EmpresaRUC = 0 ;
         initialize();
         executePrivate();
         aP1_EmpresaRUC=this.AV9EmpresaRUC;
      }

      void executePrivate( )
      {
         /* Using cursor P000C2 */
         pr_default.execute(0, new Object[] {AV8EmpresaId});
         // Reads the first row only. A status of 101 at the first check skips the loop and leaves
         // 0.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A8EmpresaRUC = P000C2_A8EmpresaRUC[0];
            AV9EmpresaRUC = A8EmpresaRUC;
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
         // Allocated with one element, which getResults fills with EmpresaRUC as buf[0][0].
         P000C2_A8EmpresaRUC = new long[1] ;
         pr_default = new DataStoreProvider(context, new prcgetruc__default(),
            new Object[][] {
                new Object[] {
               P000C2_A8EmpresaRUC
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private long AV8EmpresaId ;
      private long AV9EmpresaRUC ;
      private long A8EmpresaRUC ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private long[] P000C2_A8EmpresaRUC ;
   }

   public class prcgetruc__default : DataStoreHelperBase, IDataStoreHelper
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
            Object[] prmP000C2;
            prmP000C2 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,12,0)
            };
            // Filters on EmpresaId alone, so the loop only sees rows for that id and keeps the
            // first.
            def= new CursorDef[] {
                new CursorDef("P000C2", "SELECT [EmpresaRUC] FROM [Empresa] WHERE [EmpresaId] = @AV8EmpresaId ORDER BY [EmpresaId] ", GxErrorMask.GX_NOMASK,prmP000C2,1, GxCacheFrequency.OFF ,false,true )
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               case 0 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  return;
         }
      }

   }

}
