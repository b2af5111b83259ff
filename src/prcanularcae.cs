/*
 * Sets CAEUtilizadoEstado to 'A' on the CAESCAESUtilizados rows that match company, CFE type,
 * series, number and date all at once. execute stores the five arguments in fields, initialize
 * builds the data store provider over prcanularcae__default, and executePrivate runs the single
 * update cursor, marks the table as updated in the smart cache and calls cleanup. executeSubmit
 * runs the same steps on a new instance queued to the thread pool. If no row matches all five
 * values, the update changes nothing and raises no error here.
 */
using System;
using System.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class prcanularcae : GXProcedure
   {
      /// <summary>
      /// Standalone entry point: builds its own context and data stores and sets IsMain, so cleanup
      /// closes the connections when the work ends.
      /// </summary>
      public prcanularcae( )
      {
         context = new GeneXus.Application.GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Classic");
      }

      /// <summary>
      /// Shares the caller's context and leaves IsMain false, so cleanup leaves the caller's
      /// connections open.
      /// </summary>
      public prcanularcae( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// Runs on the calling thread; initialize has to run before executePrivate because it creates
      /// pr_default, which executePrivate uses.
      /// </summary>
      public void execute( long aP0_EmpresaId ,
                           short aP1_CAETCFE ,
                           string aP2_CAESerie ,
                           int aP3_CAEUtilizadoNro ,
                           DateTime aP4_CAEUtilizadoFecha )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV10CAETCFE = aP1_CAETCFE;
         this.AV11CAESerie = aP2_CAESerie;
         this.AV14CAEUtilizadoNro = aP3_CAEUtilizadoNro;
         this.AV13CAEUtilizadoFecha = aP4_CAEUtilizadoFecha;
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Copies the arguments into a new instance that has its own context, seeded with this one's
      /// submit configuration, then queues its executePrivate on the thread pool, so the caller
      /// returns before the update runs.
      /// </summary>
      public void executeSubmit( long aP0_EmpresaId ,
                                 short aP1_CAETCFE ,
                                 string aP2_CAESerie ,
                                 int aP3_CAEUtilizadoNro ,
                                 DateTime aP4_CAEUtilizadoFecha )
      {
         prcanularcae objprcanularcae;
         objprcanularcae = new prcanularcae();
         objprcanularcae.AV8EmpresaId = aP0_EmpresaId;
         objprcanularcae.AV10CAETCFE = aP1_CAETCFE;
         objprcanularcae.AV11CAESerie = aP2_CAESerie;
         objprcanularcae.AV14CAEUtilizadoNro = aP3_CAEUtilizadoNro;
         objprcanularcae.AV13CAEUtilizadoFecha = aP4_CAEUtilizadoFecha;
         objprcanularcae.context.SetSubmitInitialConfig(context);
         objprcanularcae.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback( executePrivateCatch ), objprcanularcae);
      }

      /// <summary>
      /// Thread-pool callback that writes any exception to the event log under "Design" before
      /// letting it propagate.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((prcanularcae)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      /// <summary>
      /// Cursor index 0 is the first entry returned by getCursors; the argument array is positional
      /// and must keep the order that setParameters case 0 reads.
      /// </summary>
      private void executePrivate( )
      {
         /* Using cursor P00172 */
         pr_default.execute(0, new Object[] {AV8EmpresaId, AV10CAETCFE, AV11CAESerie, AV14CAEUtilizadoNro, AV13CAEUtilizadoFecha});
         pr_default.close(0);
         // Marks CAESCAESUtilizados as updated in the smart cache provider after the update.
         dsDefault.SmartCacheProvider.SetUpdated("CAESCAESUtilizados") ;
         dsDefault.SmartCacheProvider.SetUpdated("CAESCAESUtilizados") ;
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

      /// <summary>
      /// The provider gets one empty result-buffer array because the only cursor is an UPDATE and
      /// returns no columns.
      /// </summary>
      public override void initialize( )
      {
         pr_default = new DataStoreProvider(context, new prcanularcae__default(),
            new Object[][] {
                new Object[] {
               }
            }
         );
         /* Execute Start event if defined. */
         context.Gx_err = 0;
      }

      short AV10CAETCFE ;
      int AV14CAEUtilizadoNro ;
      long AV8EmpresaId ;
      DateTime AV13CAEUtilizadoFecha ;
      String AV11CAESerie ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
   }

   /// <summary>
   /// Supplies the SQL and parameter binding; the position of each cursor in getCursors is the
   /// index executePrivate passes to pr_default.
   /// </summary>
   public class prcanularcae__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new UpdateCursor(def[0])
         };
      }

      private static CursorDef[] def;
      /// <summary>
      /// The definitions live in a static array, built on first use and then shared by every
      /// instance.
      /// </summary>
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
          Object[] prmP00172;
          prmP00172 = new Object[] {
          new Object[] {"@AV8EmpresaId",SqlDbType.Decimal,18,0} ,
          new Object[] {"@AV10CAETCFE",SqlDbType.SmallInt,3,0} ,
          new Object[] {"@AV11CAESerie",SqlDbType.VarChar,2,0} ,
          new Object[] {"@AV14CAEUtilizadoNro",SqlDbType.Int,7,0} ,
          new Object[] {"@AV13CAEUtilizadoFecha",SqlDbType.DateTime,8,0}
          };
          def= new CursorDef[] {
              new CursorDef("P00172", "UPDATE [CAESCAESUtilizados] SET [CAEUtilizadoEstado]='A'  WHERE ([EmpresaId] = @AV8EmpresaId) AND ([CAETCFE] = @AV10CAETCFE) AND ([CAESerie] = @AV11CAESerie) AND ([CAEUtilizadoNro] = @AV14CAEUtilizadoNro) AND ([CAEUtilizadoFecha] = @AV13CAEUtilizadoFecha)", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, prmP00172)
          };
       }
    }

    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
    }

    /// <summary>
    /// Binds parms by position to the five placeholders; each cast must match the type stored in
    /// executePrivate, e.g. EmpresaId as long and CAETCFE as short, or unboxing throws
    /// InvalidCastException.
    /// </summary>
    public void setParameters( int cursor ,
                               IFieldSetter stmt ,
                               Object[] parms )
    {
       switch ( cursor )
       {
             case 0 :
                stmt.SetParameter(1, (long)parms[0]);
                stmt.SetParameter(2, (short)parms[1]);
                stmt.SetParameter(3, (String)parms[2]);
                stmt.SetParameter(4, (int)parms[3]);
                stmt.SetParameter(5, (DateTime)parms[4]);
                return;
       }
    }

 }

}
