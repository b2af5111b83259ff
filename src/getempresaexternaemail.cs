/*
 * Looks up the e-mail of an external company that belongs to a given company, matching on the
 * receiver document converted to a number. The text document is parsed into a long and used with
 * the company id as the two parameters of a single SELECT. The SELECT is defined in
 * getempresaexternaemail__default and read into a one-slot buffer through DataStoreProvider. Only
 * the first matching row is used. When no row matches, the caller gets an empty string.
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
   public class getempresaexternaemail : GXProcedure
   {
      public getempresaexternaemail( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( long aP0_EmpresaId ,
                           string aP1_DocRecep ,
                           out string aP2_EmpresaExternaEmail )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9DocRecep = aP1_DocRecep;
         // The output starts as an empty string and stays that way when the query finds no row.
         this.AV10EmpresaExternaEmail = "" ;
         initialize();
         executePrivate();
         aP2_EmpresaExternaEmail=this.AV10EmpresaExternaEmail;
      }

      void executePrivate( )
      {
         // Val reads the text with "." as the decimal separator, and the cast to long drops any
         // fraction, so "123.9" becomes 123. The column is compared as a number, so spelling
         // differences such as leading zeros do not matter.
         AV11EmpresaExternaRUC = (long)(NumberUtil.Val( AV9DocRecep, "."));
         /* Using cursor P000E2 */
         pr_default.execute(0, new Object[] {AV8EmpresaId, AV11EmpresaExternaRUC});
         // This is a For First loop. It runs while the cursor reports a row (status other than
         // 101), copies the e-mail from the buffer that getResults filled, and then leaves after
         // that one row.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A12EmpresaExternaEmail = P000E2_A12EmpresaExternaEmail[0];
            AV10EmpresaExternaEmail = A12EmpresaExternaEmail;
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
         P000E2_A12EmpresaExternaEmail = new string[] {""} ;
         A12EmpresaExternaEmail = "";
         // Slot 0 of the buffer list is bound to cursor 0, so getResults writes the e-mail into
         // P000E2_A12EmpresaExternaEmail[0].
         pr_default = new DataStoreProvider(context, new getempresaexternaemail__default(),
            new Object[][] {
                new Object[] {
               P000E2_A12EmpresaExternaEmail
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private long AV8EmpresaId ;
      private long AV11EmpresaExternaRUC ;
      private string AV9DocRecep ;
      private string AV10EmpresaExternaEmail ;
      private string A12EmpresaExternaEmail ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private string[] P000E2_A12EmpresaExternaEmail ;
   }

   /// <summary>
   /// Supplies the SQL and the result mapping for getempresaexternaemail. There is one read cursor,
   /// and its definition is built once and then shared through the static def.
   /// </summary>
   public class getempresaexternaemail__default : DataStoreHelperBase, IDataStoreHelper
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
            Object[] prmP000E2;
            prmP000E2 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,12,0) ,
            new ParDef("AV11EmpresaExternaRUC",GXType.Int64,12,0)
            };
            // The parameter order in prmP000E2 matches the order of the two @ placeholders. The
            // composite filter may match several rows, and the ORDER BY decides which one the For
            // First loop takes.
            def= new CursorDef[] {
                new CursorDef("P000E2", "SELECT [EmpresaExternaEmail] FROM [EmpresaExterna] WHERE [EmpresaId] = @AV8EmpresaId and [EmpresaExternaRUC] = @AV11EmpresaExternaRUC ORDER BY [EmpresaId], [EmpresaExternaRUC] ", GxErrorMask.GX_NOMASK,prmP000E2,1, GxCacheFrequency.OFF ,false,true )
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
