/*
 * Looks up the EmpresaCertName of one Empresa row by EmpresaId and returns it through an out
 * parameter, or an empty string when no row matches. execute stores the input and initialize
 * builds the data store provider around a one-element buffer. executePrivate then runs the single
 * cursor and reads that buffer, and cleanup ends the call.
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
   public class prcgetcertname : GXProcedure
   {
      public prcgetcertname( IGxContext context )
      {
         this.context = context;
         // With IsMain false, cleanup leaves the context's connections open for the caller.
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( long aP0_EmpresaId ,
                           out string aP1_EmpresaCertName )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         // Reset before the query so a missing row yields "" rather than a value left from an
         // earlier call.
         this.AV9EmpresaCertName = "" ;
         // initialize must run first, because executePrivate uses pr_default, which initialize
         // creates.
         initialize();
         executePrivate();
         aP1_EmpresaCertName=this.AV9EmpresaCertName;
      }

      void executePrivate( )
      {
         /* Using cursor P000D2 */
         pr_default.execute(0, new Object[] {AV8EmpresaId});
         // The body copies the first row and breaks, so at most one row is read. When the first
         // status is 101 the loop is skipped and the empty string stays.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A9EmpresaCertName = P000D2_A9EmpresaCertName[0];
            AV9EmpresaCertName = A9EmpresaCertName;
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
         // This array is the buffer that prcgetcertname__default.getResults fills as buf[0], so
         // each fetched name lands in element 0 here.
         P000D2_A9EmpresaCertName = new string[] {""} ;
         pr_default = new DataStoreProvider(context, new prcgetcertname__default(),
            new Object[][] {
                new Object[] {
               P000D2_A9EmpresaCertName
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private long AV8EmpresaId ;
      private string AV9EmpresaCertName ;
      private string A9EmpresaCertName ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private string[] P000D2_A9EmpresaCertName ;
   }

   public class prcgetcertname__default : DataStoreHelperBase, IDataStoreHelper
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
            Object[] prmP000D2;
            prmP000D2 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,12,0)
            };
            // A single cursor at index 0, matching the one buffer set up in initialize.
            def= new CursorDef[] {
                new CursorDef("P000D2", "SELECT [EmpresaCertName] FROM [Empresa] WHERE [EmpresaId] = @AV8EmpresaId ORDER BY [EmpresaId] ", GxErrorMask.GX_NOMASK,prmP000D2,1, GxCacheFrequency.OFF ,false,true )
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
                  ((string[]) buf[0])[0] = rslt.getVarchar(1);
                  return;
         }
      }

   }

}
