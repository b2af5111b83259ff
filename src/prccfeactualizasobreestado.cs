/*
 * Sets the invoice state column of every FEFactura row that has the given company and Sobre id to
 * the state code passed in. executePrivate runs one UPDATE cursor from
 * prccfeactualizasobreestado__default with the state first and then the two keys. After that it
 * tells the smart cache that FEFactura changed. Nothing is returned to the caller.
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
   public class prccfeactualizasobreestado : GXProcedure
   {
      public prccfeactualizasobreestado( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( long aP0_EmpresaId ,
                           long aP1_SobreId ,
                           string aP2_Estado )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9SobreId = aP1_SobreId;
         this.AV10Estado = aP2_Estado;
         initialize();
         executePrivate();
      }

      /// <summary>
      /// The UPDATE can change any number of rows, including none, and no count is reported back.
      /// </summary>
      void executePrivate( )
      {
         /* Using cursor P000K2 */
         pr_default.execute(0, new Object[] {AV10Estado, AV8EmpresaId, AV9SobreId});
         pr_default.close(0);
         // Marking FEFactura as updated makes cached reads of that table refresh instead of
         // serving the old state values.
         dsDefault.SmartCacheProvider.SetUpdated("FEFactura") ;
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
         // The UPDATE cursor reads no columns, so its result buffer list holds one empty entry.
         pr_default = new DataStoreProvider(context, new prccfeactualizasobreestado__default(),
            new Object[][] {
                new Object[] {
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private long AV8EmpresaId ;
      private long AV9SobreId ;
      private string AV10Estado ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
   }

   public class prccfeactualizasobreestado__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         // This is an UpdateCursor, so running it executes the statement and has no rows to fetch.
         return new Cursor[] {
          new UpdateCursor(def[0])
       };
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP000K2;
            // The state is bound as a two-character NChar, so it must be a two-character code. The
            // parameter order here must match the order of the @ placeholders in the UPDATE.
            prmP000K2 = new Object[] {
            new ParDef("FECabEstadoFactura",GXType.NChar,2,0) ,
            new ParDef("AV8EmpresaId",GXType.Int64,12,0) ,
            new ParDef("AV9SobreId",GXType.Int64,12,0)
            };
            def= new CursorDef[] {
                new CursorDef("P000K2", "UPDATE [FEFactura] SET [FECabEstadoFactura]=@FECabEstadoFactura  WHERE ([EmpresaId] = @AV8EmpresaId) AND ([SobreId] = @AV9SobreId)", GxErrorMask.GX_NOMASK,prmP000K2)
            };
         }
      }

   }

}
