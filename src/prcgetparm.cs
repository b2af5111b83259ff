/*
 * Reads one value from the Parametro table by name and returns it through an out parameter, or an
 * empty string when no row has that name. execute sets the name and initialize wires a one-slot
 * buffer into the data store provider. executePrivate runs cursor 0 and copies the buffer before
 * cleanup.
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
   public class prcgetparm : GXProcedure
   {
      public prcgetparm( IGxContext context )
      {
         this.context = context;
         // IsMain false keeps cleanup from closing the connections of the shared context.
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( string aP0_ParametroNombre ,
                           out string aP1_ParametroValor )
      {
         this.AV8ParametroNombre = aP0_ParametroNombre;
         // Starts as "" so an unknown name returns an empty value.
         this.AV9ParametroValor = "" ;
         initialize();
         executePrivate();
         aP1_ParametroValor=this.AV9ParametroValor;
      }

      void executePrivate( )
      {
         /* Using cursor P000B2 */
         pr_default.execute(0, new Object[] {AV8ParametroNombre});
         // Reads only the first row and breaks. A status of 101 at the first check skips the loop
         // and leaves the empty value.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A31ParametroValor = P000B2_A31ParametroValor[0];
            AV9ParametroValor = A31ParametroValor;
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
         // getResults writes the fetched ParametroValor into buf[0][0], which is element 0 of this
         // array.
         P000B2_A31ParametroValor = new string[] {""} ;
         A31ParametroValor = "";
         pr_default = new DataStoreProvider(context, new prcgetparm__default(),
            new Object[][] {
                new Object[] {
               P000B2_A31ParametroValor
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private string AV8ParametroNombre ;
      private string AV9ParametroValor ;
      private string A31ParametroValor ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private string[] P000B2_A31ParametroValor ;
   }

   public class prcgetparm__default : DataStoreHelperBase, IDataStoreHelper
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
            Object[] prmP000B2;
            prmP000B2 = new Object[] {
            new ParDef("AV8ParametroNombre",GXType.VarChar,40,0)
            };
            // TOP 1 limits the result to a single row even if several rows share a name. The ORDER
            // BY is on that same name, so it does not choose among such rows.
            def= new CursorDef[] {
                new CursorDef("P000B2", "SELECT TOP 1 [ParametroValor] FROM [Parametro] WHERE [ParametroNombre] = @AV8ParametroNombre ORDER BY [ParametroNombre] ", GxErrorMask.GX_NOMASK,prmP000B2,1, GxCacheFrequency.OFF ,false,true )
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
