/*
 * Computes the next SobreEE id for a company as the highest existing SobreEEId for that company
 * plus one. getsobreeeid__default supplies a single MAX query that reads into a one-element long
 * buffer. execute starts the result at 0 and then fills it after the query. No row is written
 * here, so the caller is the one that uses the number.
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
   public class getsobreeeid : GXProcedure
   {
      public getsobreeeid( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( long aP0_EmpresaId ,
                           out long aP1_SobreEEId )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9SobreEEId = 0 ;
         initialize();
         executePrivate();
         aP1_SobreEEId=this.AV9SobreEEId;
      }

      void executePrivate( )
      {
         /* Using cursor P000G2 */
         pr_default.execute(0, new Object[] {AV8EmpresaId});
         // MAX is an aggregate, so the value is read straight from buffer slot 0 without looping
         // over the cursor status.
         A236SobreEEId = P000G2_A236SobreEEId[0];
         pr_default.close(0);
         // For example, a stored maximum of 41 gives 42. The result is cast back to long after the
         // addition.
         AV9SobreEEId = (long)(A236SobreEEId+1);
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
         P000G2_A236SobreEEId = new long[1] ;
         pr_default = new DataStoreProvider(context, new getsobreeeid__default(),
            new Object[][] {
                new Object[] {
               P000G2_A236SobreEEId
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private long AV8EmpresaId ;
      private long AV9SobreEEId ;
      private long A236SobreEEId ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private long[] P000G2_A236SobreEEId ;
   }

   /// <summary>
   /// Holds the MAX query for getsobreeeid. The static def is filled on the first call and reused
   /// after that.
   /// </summary>
   public class getsobreeeid__default : DataStoreHelperBase, IDataStoreHelper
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
            Object[] prmP000G2;
            prmP000G2 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,12,0)
            };
            // The query is filtered only by company, so ids are counted per company and not across
            // the whole table.
            def= new CursorDef[] {
                new CursorDef("P000G2", "SELECT MAX([SobreEEId]) FROM [SobreEE] WHERE [EmpresaId] = @AV8EmpresaId ", GxErrorMask.GX_NOMASK,prmP000G2,1, GxCacheFrequency.OFF ,false,true )
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // The single aggregate column is written into slot 0, which is the array that
               // executePrivate reads.
               case 0 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  return;
         }
      }

   }

}
