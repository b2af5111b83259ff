/*
 * Reserves the next document number from a numbered range row for a company, a document type and a
 * signing date, and records that number as used. executePrivate reads one matching CAES row under
 * an update lock and works out the next number from the row's last-used value. It writes that
 * value back to the row, then inserts a row into CAESCAESUtilizados with state "U". Each public
 * entry point copies its inputs into fields, calls initialize to build the data store provider and
 * its result buffers, and then runs executePrivate. prcdamecae__default supplies the SQL, the
 * parameter binding and the result mapping for the cursors that executePrivate runs by index.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Utils;
using GeneXus.Procedure;
using GeneXus.Resources;
namespace GeneXus.Programs {
   /// <summary>
   /// Keeps the call's inputs and outputs in AV-prefixed fields and the current row's columns in
   /// A-prefixed fields. Each call overwrites them, and executeSubmit runs on a separate instance.
   /// </summary>
   public class prcdamecae : GXProcedure
   {
      /// <summary>
      /// Standalone use: creates its own context and loads the data stores. IsMain true makes
      /// cleanup close the connections when the run ends.
      /// </summary>
      public prcdamecae( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsDefault = context.GetDataStore( "Default");
         IsMain = true;
         context.SetDefaultTheme("Classic");
      }

      /// <summary>
      /// Use from within another program: shares the caller's context and its connections. IsMain
      /// false keeps cleanup from closing them.
      /// </summary>
      public prcdamecae( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore( "Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// Synchronous entry. The outputs are reset before the run, so when no row matches the caller
      /// gets MinValue dates, zeros, an empty series and CAEOK false. initialize must run before
      /// executePrivate because it creates pr_default and the buffers that cursor 0 fills.
      /// </summary>
      public void execute( long aP0_empresaID ,
                           short aP1_CAETCFE ,
                           DateTime aP2_FechaFirma ,
                           out DateTime aP3_CAEFA ,
                           out DateTime aP4_CAEFVD ,
                           out int aP5_CAEDNro ,
                           out int aP6_CAEHNro ,
                           out long aP7_CAENA ,
                           out string aP8_FEIDDOCSerie ,
                           out int aP9_FEIDDocNro ,
                           out bool aP10_CAEOK )
      {
         this.AV21empresaID = aP0_empresaID;
         this.AV17CAETCFE = aP1_CAETCFE;
         this.AV23FechaFirma = aP2_FechaFirma;
         this.AV12CAEFA = DateTime.MinValue ;
         this.AV13CAEFVD = DateTime.MinValue ;
         this.AV10CAEDNro = 0 ;
         this.AV11CAEHNro = 0 ;
         this.AV22CAENA = 0 ;
         this.AV19FEIDDOCSerie = "" ;
         this.AV18FEIDDocNro = 0 ;
         this.AV14CAEOK = false ;
         initialize();
         executePrivate();
         aP3_CAEFA=this.AV12CAEFA;
         aP4_CAEFVD=this.AV13CAEFVD;
         aP5_CAEDNro=this.AV10CAEDNro;
         aP6_CAEHNro=this.AV11CAEHNro;
         aP7_CAENA=this.AV22CAENA;
         aP8_FEIDDOCSerie=this.AV19FEIDDOCSerie;
         aP9_FEIDDocNro=this.AV18FEIDDocNro;
         aP10_CAEOK=this.AV14CAEOK;
      }

      /// <summary>
      /// Same run as execute with no out flag: the success flag is returned and also kept in the
      /// aP10_CAEOK field.
      /// </summary>
      public bool executeUdp( long aP0_empresaID ,
                              short aP1_CAETCFE ,
                              DateTime aP2_FechaFirma ,
                              out DateTime aP3_CAEFA ,
                              out DateTime aP4_CAEFVD ,
                              out int aP5_CAEDNro ,
                              out int aP6_CAEHNro ,
                              out long aP7_CAENA ,
                              out string aP8_FEIDDOCSerie ,
                              out int aP9_FEIDDocNro )
      {
         this.AV21empresaID = aP0_empresaID;
         this.AV17CAETCFE = aP1_CAETCFE;
         this.AV23FechaFirma = aP2_FechaFirma;
         this.AV12CAEFA = DateTime.MinValue ;
         this.AV13CAEFVD = DateTime.MinValue ;
         this.AV10CAEDNro = 0 ;
         this.AV11CAEHNro = 0 ;
         this.AV22CAENA = 0 ;
         this.AV19FEIDDOCSerie = "" ;
         this.AV18FEIDDocNro = 0 ;
         this.AV14CAEOK = false ;
         initialize();
         executePrivate();
         aP3_CAEFA=this.AV12CAEFA;
         aP4_CAEFVD=this.AV13CAEFVD;
         aP5_CAEDNro=this.AV10CAEDNro;
         aP6_CAEHNro=this.AV11CAEHNro;
         aP7_CAENA=this.AV22CAENA;
         aP8_FEIDDOCSerie=this.AV19FEIDDOCSerie;
         aP9_FEIDDocNro=this.AV18FEIDDocNro;
         aP10_CAEOK=this.AV14CAEOK;
         return AV14CAEOK ;
      }

      /// <summary>
      /// Runs the reservation on a thread-pool thread, using a new instance that gets the inputs
      /// and a submit configuration taken from this context.
      /// </summary>
      public void executeSubmit( long aP0_empresaID ,
                                 short aP1_CAETCFE ,
                                 DateTime aP2_FechaFirma ,
                                 out DateTime aP3_CAEFA ,
                                 out DateTime aP4_CAEFVD ,
                                 out int aP5_CAEDNro ,
                                 out int aP6_CAEHNro ,
                                 out long aP7_CAENA ,
                                 out string aP8_FEIDDOCSerie ,
                                 out int aP9_FEIDDocNro ,
                                 out bool aP10_CAEOK )
      {
         prcdamecae objprcdamecae;
         objprcdamecae = new prcdamecae();
         objprcdamecae.AV21empresaID = aP0_empresaID;
         objprcdamecae.AV17CAETCFE = aP1_CAETCFE;
         objprcdamecae.AV23FechaFirma = aP2_FechaFirma;
         objprcdamecae.AV12CAEFA = DateTime.MinValue ;
         objprcdamecae.AV13CAEFVD = DateTime.MinValue ;
         objprcdamecae.AV10CAEDNro = 0 ;
         objprcdamecae.AV11CAEHNro = 0 ;
         objprcdamecae.AV22CAENA = 0 ;
         objprcdamecae.AV19FEIDDOCSerie = "" ;
         objprcdamecae.AV18FEIDDocNro = 0 ;
         objprcdamecae.AV14CAEOK = false ;
         objprcdamecae.context.SetSubmitInitialConfig(context);
         objprcdamecae.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(executePrivateCatch,objprcdamecae);
         // The out parameters are filled from this instance's own fields right after queuing. The
         // queued instance's results are not read back here.
         aP3_CAEFA=this.AV12CAEFA;
         aP4_CAEFVD=this.AV13CAEFVD;
         aP5_CAEDNro=this.AV10CAEDNro;
         aP6_CAEHNro=this.AV11CAEHNro;
         aP7_CAENA=this.AV22CAENA;
         aP8_FEIDDOCSerie=this.AV19FEIDDOCSerie;
         aP9_FEIDDocNro=this.AV18FEIDDocNro;
         aP10_CAEOK=this.AV14CAEOK;
      }

      /// <summary>
      /// Thread-pool callback: logs any exception from the queued run to the event log under
      /// "Design", then rethrows it.
      /// </summary>
      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((prcdamecae)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      /// <summary>
      /// Example: a row with CAEDNro 1001, CAEHNro 1500 and CAEUAS 0 yields number 1001 and stores
      /// 1001 as CAEUAS, and the next call then yields 1002. Once a call yields 1500, CAEUAS equals
      /// CAEHNro and the row no longer matches cursor 0. A later call then takes the next matching
      /// row in the cursor's ORDER BY, or finds none.
      /// </summary>
      void executePrivate( )
      {
         // Found-row flag: set to 1 only when cursor 0 returns a row.
         AV26GXLvl2 = 0;
         /* Using cursor P000H2 */
         pr_default.execute(0, new Object[] {AV21empresaID, AV23FechaFirma, AV17CAETCFE});
         // Status 101 means no more rows. The body ends with break, so it runs at most once.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // Copies the fetched row out of the single-element buffers that getResults filled.
            A1EmpresaId = P000H2_A1EmpresaId[0] ;
            A142CAETCFE = P000H2_A142CAETCFE[0] ;
            A145CAEHNro = P000H2_A145CAEHNro[0] ;
            A149CAEUAS = P000H2_A149CAEUAS[0] ;
            A148CAEFVD = P000H2_A148CAEFVD[0] ;
            A147CAEFA = P000H2_A147CAEFA[0] ;
            A144CAEDNro = P000H2_A144CAEDNro[0] ;
            A146CAENA = P000H2_A146CAENA[0] ;
            A143CAESerie = P000H2_A143CAESerie[0] ;
            A141CAERucE = P000H2_A141CAERucE[0] ;
            AV26GXLvl2 = 1;
            AV15CAERUCE = A141CAERucE;
            AV12CAEFA = A147CAEFA;
            AV13CAEFVD = A148CAEFVD;
            AV10CAEDNro = A144CAEDNro;
            AV11CAEHNro = A145CAEHNro;
            AV22CAENA = A146CAENA;
            AV19FEIDDOCSerie = A143CAESerie;
            // Zero or the null flag means no number of this range is used yet, so numbering starts
            // at CAEDNro. Otherwise it continues from the last used number.
            if ( ((0==A149CAEUAS)) || ( P000H2_n149CAEUAS[0] ) )
            {
               A149CAEUAS = A144CAEDNro ;
            }
            else
            {
               A149CAEUAS = (int)(A149CAEUAS+1) ;
            }
            AV18FEIDDocNro = A149CAEUAS;
            AV14CAEOK = true;
            /* Using cursor P000H3 */
            pr_default.execute(1, new Object[] {A149CAEUAS, A1EmpresaId, A141CAERucE, A142CAETCFE, A143CAESerie, A144CAEDNro});
            pr_default.close(1);
            // Tells the smart cache provider that the CAES table changed.
            dsDefault.SmartCacheProvider.SetUpdated("CAES") ;
            break;
         }
         pr_default.close(0);
         // CAEOK is set true only inside the loop, so with no row it ends false and nothing is
         // inserted.
         if ( AV26GXLvl2 == 0 )
         {
            AV14CAEOK = false;
         }
         // Records the reserved number keyed by the same range columns, with the signing date's
         // time part cleared, the number itself and state "U".
         if ( AV14CAEOK )
         {
            // Taken from the input, which equals the row's EmpresaId because cursor 0 filtered on
            // it.
            A1EmpresaId = AV21empresaID;
            A141CAERucE = AV15CAERUCE;
            A142CAETCFE = AV17CAETCFE;
            A143CAESerie = AV19FEIDDOCSerie;
            A144CAEDNro = AV10CAEDNro;
            A151CAEUtilizadoFecha = DateTimeUtil.ResetTime( AV23FechaFirma ) ;
            A152CAEUtilizadoNro = AV18FEIDDocNro;
            A153CAEUtilizadoEstado = "U";
            /* Using cursor P000H5 */
            pr_default.execute(3, new Object[] {A1EmpresaId, A141CAERucE, A142CAETCFE, A143CAESerie, A144CAEDNro, A151CAEUtilizadoFecha, A152CAEUtilizadoNro, A153CAEUtilizadoEstado});
            pr_default.close(3);
            dsDefault.SmartCacheProvider.SetUpdated("CAESCAESUtilizados") ;
            // Status 1 from the insert is reported through context.Gx_err 1 and the GXM_noupdate
            // message, and any other status clears the error state. CAEOK stays true in both
            // cases, and the CAES update made above is not reverted here.
            if ( (pr_default.getStatus(3) == 1) )
            {
               context.Gx_err = 1;
               Gx_emsg = (String)(context.GetMessage( "GXM_noupdate", ""));
            }
            else
            {
               context.Gx_err = 0;
               Gx_emsg = "";
            }
         }
         cleanup();
      }

      /// <summary>
      /// Closes the connections only for a standalone instance (IsMain), then calls
      /// exitApplication.
      /// </summary>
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
      /// Creates the one-element result buffers and the data store provider. The buffer order in
      /// the first inner array must match the buf slots that getResults writes for cursor 0. The
      /// other three cursors return no rows, so their arrays are empty.
      /// </summary>
      public override void initialize( )
      {
         scmdbuf = "";
         P000H2_A1EmpresaId = new long[1] ;
         P000H2_A142CAETCFE = new short[1] ;
         P000H2_A145CAEHNro = new int[1] ;
         P000H2_A149CAEUAS = new int[1] ;
         P000H2_n149CAEUAS = new bool[] {false} ;
         P000H2_A148CAEFVD = new DateTime[] {DateTime.MinValue} ;
         P000H2_A147CAEFA = new DateTime[] {DateTime.MinValue} ;
         P000H2_A144CAEDNro = new int[1] ;
         P000H2_A146CAENA = new long[1] ;
         P000H2_A143CAESerie = new string[] {""} ;
         P000H2_A141CAERucE = new long[1] ;
         A148CAEFVD = DateTime.MinValue;
         A147CAEFA = DateTime.MinValue;
         A143CAESerie = "";
         A151CAEUtilizadoFecha = DateTime.MinValue;
         A153CAEUtilizadoEstado = "";
         Gx_emsg = "";
         // The provider routes each pr_default.execute index to the matching cursor of
         // prcdamecae__default.
         pr_default = new DataStoreProvider(context, new prcdamecae__default(),
            new Object[][] {
                new Object[] {
               P000H2_A1EmpresaId, P000H2_A142CAETCFE, P000H2_A145CAEHNro, P000H2_A149CAEUAS, P000H2_A148CAEFVD, P000H2_A147CAEFA, P000H2_A144CAEDNro, P000H2_A146CAENA, P000H2_A143CAESerie, P000H2_A141CAERucE
               }
               , new Object[] {
               }
               , new Object[] {
               }
               , new Object[] {
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private short AV17CAETCFE ;
      private short AV26GXLvl2 ;
      private short A142CAETCFE ;
      private int A145CAEHNro ;
      /// <summary>
      /// Holds CAEUAS as read, then the newly reserved number that is written back.
      /// </summary>
      private int A149CAEUAS ;
      private int A144CAEDNro ;
      private int AV10CAEDNro ;
      private int AV11CAEHNro ;
      private int AV18FEIDDocNro ;
      private int GX_INS39 ;
      private int A152CAEUtilizadoNro ;
      /// <summary>
      /// Company input; cursor 0 filters on it and the insert reuses it.
      /// </summary>
      private long AV21empresaID ;
      private long A1EmpresaId ;
      private long A146CAENA ;
      private long A141CAERucE ;
      private long AV15CAERUCE ;
      private long AV22CAENA ;
      private String scmdbuf ;
      private String Gx_emsg ;
      private DateTime AV23FechaFirma ;
      private DateTime A148CAEFVD ;
      private DateTime A147CAEFA ;
      private DateTime AV12CAEFA ;
      private DateTime AV13CAEFVD ;
      private DateTime A151CAEUtilizadoFecha ;
      private bool AV14CAEOK ;
      private String A143CAESerie ;
      private String AV19FEIDDOCSerie ;
      private String A153CAEUtilizadoEstado ;
      private bool aP10_CAEOK ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private long[] P000H2_A1EmpresaId ;
      private short[] P000H2_A142CAETCFE ;
      private int[] P000H2_A145CAEHNro ;
      private int[] P000H2_A149CAEUAS ;
      private bool[] P000H2_n149CAEUAS ;
      private DateTime[] P000H2_A148CAEFVD ;
      private DateTime[] P000H2_A147CAEFA ;
      private int[] P000H2_A144CAEDNro ;
      private long[] P000H2_A146CAENA ;
      private String[] P000H2_A143CAESerie ;
      private long[] P000H2_A141CAERucE ;
      private DateTime aP3_CAEFA ;
      private DateTime aP4_CAEFVD ;
      private int aP5_CAEDNro ;
      private int aP6_CAEHNro ;
      private long aP7_CAENA ;
      private String aP8_FEIDDOCSerie ;
      private int aP9_FEIDDocNro ;
   }

   /// <summary>
   /// Cursor catalogue for prcdamecae: the SQL, the parameter metadata, the positional binding and
   /// the result mapping, all addressed by index 0 to 3.
   /// </summary>
   public class prcdamecae__default : DataStoreHelperBase, IDataStoreHelper
   {
      /// <summary>
      /// The position in this array is the index passed to pr_default.execute: 0 reads, 1 and 2
      /// update CAES, and 3 inserts.
      /// </summary>
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new UpdateCursor(def[1])
         ,new UpdateCursor(def[2])
         ,new UpdateCursor(def[3])
       };
      }

      /// <summary>
      /// Built once by the null check in cursorDefinitions and shared by all instances.
      /// </summary>
      private static CursorDef[] def;

      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP000H2;
            // Each entry gives the parameter name, its SqlDbType and two size figures. The entry
            // order matches the positions bound in setParameters.
            prmP000H2 = new Object[] {
            new Object[] {"@AV21empresaID",SqlDbType.Decimal,18,0} ,
            new Object[] {"@AV23FechaFirma",SqlDbType.DateTime,8,5} ,
            new Object[] {"@AV17CAETCFE",SqlDbType.SmallInt,3,0}
            } ;
            Object[] prmP000H3;
            prmP000H3 = new Object[] {
            new Object[] {"@CAEUAS",SqlDbType.Int,7,0} ,
            new Object[] {"@EmpresaId",SqlDbType.Decimal,18,0} ,
            new Object[] {"@CAERucE",SqlDbType.Decimal,12,0} ,
            new Object[] {"@CAETCFE",SqlDbType.SmallInt,3,0} ,
            new Object[] {"@CAESerie",SqlDbType.VarChar,2,0} ,
            new Object[] {"@CAEDNro",SqlDbType.Int,7,0}
            } ;
            Object[] prmP000H4;
            prmP000H4 = new Object[] {
            new Object[] {"@CAEUAS",SqlDbType.Int,7,0} ,
            new Object[] {"@EmpresaId",SqlDbType.Decimal,18,0} ,
            new Object[] {"@CAERucE",SqlDbType.Decimal,12,0} ,
            new Object[] {"@CAETCFE",SqlDbType.SmallInt,3,0} ,
            new Object[] {"@CAESerie",SqlDbType.VarChar,2,0} ,
            new Object[] {"@CAEDNro",SqlDbType.Int,7,0}
            } ;
            Object[] prmP000H5;
            prmP000H5 = new Object[] {
            new Object[] {"@EmpresaId",SqlDbType.Decimal,18,0} ,
            new Object[] {"@CAERucE",SqlDbType.Decimal,12,0} ,
            new Object[] {"@CAETCFE",SqlDbType.SmallInt,3,0} ,
            new Object[] {"@CAESerie",SqlDbType.VarChar,2,0} ,
            new Object[] {"@CAEDNro",SqlDbType.Int,7,0} ,
            new Object[] {"@CAEUtilizadoFecha",SqlDbType.DateTime,8,0} ,
            new Object[] {"@CAEUtilizadoNro",SqlDbType.Int,7,0} ,
            new Object[] {"@CAEUtilizadoEstado",SqlDbType.VarChar,1,0}
            } ;
            // The order of this array fixes the cursor indexes. P000H2 needs the signing date to
            // fall between CAEFA and CAEFVD and CAEUAS to be below CAEHNro, so a range outside its
            // dates or with CAEUAS at CAEHNro is not chosen.
            def= new CursorDef[] {
                new CursorDef("P000H2", "SELECT TOP 1 [EmpresaId], [CAETCFE], [CAEHNro], [CAEUAS], [CAEFVD], [CAEFA], [CAEDNro], [CAENA], [CAESerie], [CAERucE] FROM [CAES] WITH (UPDLOCK) WHERE ([EmpresaId] = @AV21empresaID) AND ([CAEFA] <= @AV23FechaFirma) AND ([CAEFVD] >= @AV23FechaFirma) AND ([CAEUAS] < [CAEHNro]) AND ([CAETCFE] = @AV17CAETCFE) ORDER BY [EmpresaId], [CAERucE], [CAETCFE], [CAEFVD] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP000H2,1,0,true,true )
               ,new CursorDef("P000H3", "UPDATE [CAES] SET [CAEUAS]=@CAEUAS  WHERE [EmpresaId] = @EmpresaId AND [CAERucE] = @CAERucE AND [CAETCFE] = @CAETCFE AND [CAESerie] = @CAESerie AND [CAEDNro] = @CAEDNro", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP000H3)
               ,new CursorDef("P000H4", "UPDATE [CAES] SET [CAEUAS]=@CAEUAS  WHERE [EmpresaId] = @EmpresaId AND [CAERucE] = @CAERucE AND [CAETCFE] = @CAETCFE AND [CAESerie] = @CAESerie AND [CAEDNro] = @CAEDNro", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP000H4)
               ,new CursorDef("P000H5", "INSERT INTO [CAESCAESUtilizados] ([EmpresaId], [CAERucE], [CAETCFE], [CAESerie], [CAEDNro], [CAEUtilizadoFecha], [CAEUtilizadoNro], [CAEUtilizadoEstado]) VALUES (@EmpresaId, @CAERucE, @CAETCFE, @CAESerie, @CAEDNro, @CAEUtilizadoFecha, @CAEUtilizadoNro, @CAEUtilizadoEstado)", GxErrorMask.GX_NOMASK,prmP000H5)
            };
         }
      }

      /// <summary>
      /// Copies one fetched row into the buffers from initialize: result column n goes to buf[n-1],
      /// and CAEFVD and CAEFA are read as dates.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               case 0 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  ((short[]) buf[1])[0] = rslt.getShort(2);
                  ((int[]) buf[2])[0] = rslt.getInt(3);
                  ((int[]) buf[3])[0] = rslt.getInt(4);
                  ((DateTime[]) buf[4])[0] = rslt.getGXDate(5);
                  ((DateTime[]) buf[5])[0] = rslt.getGXDate(6);
                  ((int[]) buf[6])[0] = rslt.getInt(7);
                  ((long[]) buf[7])[0] = rslt.getLong(8);
                  ((String[]) buf[8])[0] = rslt.getVarchar(9);
                  ((long[]) buf[9])[0] = rslt.getLong(10);
                  return;
         }
      }

      /// <summary>
      /// Binds parameters by position from the Object[] passed to pr_default.execute. Each cast
      /// must match the type passed there, for example empresaID as long and CAETCFE as short.
      /// </summary>
      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
         switch ( cursor )
         {
               case 0 :
                  stmt.SetParameter(1, (long)parms[0]);
                  stmt.SetParameterDatetime(2, (DateTime)parms[1]);
                  stmt.SetParameter(3, (short)parms[2]);
                  return;
               // The new CAEUAS comes first, then the five key columns in WHERE order.
               case 1 :
                  stmt.SetParameter(1, (int)parms[0]);
                  stmt.SetParameter(2, (long)parms[1]);
                  stmt.SetParameter(3, (long)parms[2]);
                  stmt.SetParameter(4, (short)parms[3]);
                  stmt.SetParameter(5, (String)parms[4]);
                  stmt.SetParameter(6, (int)parms[5]);
                  return;
               case 2 :
                  stmt.SetParameter(1, (int)parms[0]);
                  stmt.SetParameter(2, (long)parms[1]);
                  stmt.SetParameter(3, (long)parms[2]);
                  stmt.SetParameter(4, (short)parms[3]);
                  stmt.SetParameter(5, (String)parms[4]);
                  stmt.SetParameter(6, (int)parms[5]);
                  return;
               // The eight values follow the INSERT column order.
               case 3 :
                  stmt.SetParameter(1, (long)parms[0]);
                  stmt.SetParameter(2, (long)parms[1]);
                  stmt.SetParameter(3, (short)parms[2]);
                  stmt.SetParameter(4, (String)parms[3]);
                  stmt.SetParameter(5, (int)parms[4]);
                  stmt.SetParameter(6, (DateTime)parms[5]);
                  stmt.SetParameter(7, (int)parms[6]);
                  stmt.SetParameter(8, (String)parms[7]);
                  return;
         }
      }

   }

}
