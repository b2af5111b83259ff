/*
 * Provides the SQL and result mapping for seven cursors over the FEFactura and Sobre tables.
 * Cursors 0 and 5 are SELECTs on FEFactura rows in state FS for a company. Their WHERE clauses are
 * built at run time by conditional_P00082 from the optional date and header-id filters, and
 * getDynamicStatement picks which column list each one gets. Cursors 1 and 2 share one UPDATE of
 * FEFactura. Cursor 3 reads a Sobre row with UPDLOCK, cursor 4 updates it, and cursor 6 inserts a
 * new Sobre row that has only its keys. getResults copies each read cursor's columns into numbered
 * buffer slots, and cursor 0 reuses the code of cursor 5 for the four columns they share.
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
   public class prcgenerarsobre__default : DataStoreHelperBase, IDataStoreHelper
   {
      protected Object[] conditional_P00082( string scmdbuf ,
                                             DateTime AV12FEFechaAlta ,
                                             long AV13FECabId )
      {
         System.Text.StringBuilder sWhereString = new System.Text.StringBuilder();
         // There is one flag for each parameter of prmP00082, in order: company, date and header
         // id. A 1 marks a parameter whose filter was left out of the WHERE clause.
         short[] GXv_int1 = new short[3];
         // The company and the FS state are always filtered, so neither cursor can return rows of
         // another company or in another state.
         AddWhere(sWhereString, "([EmpresaId] = @AV8EmpresaId)");
         AddWhere(sWhereString, "([FECabEstadoFactura] = 'FS')");
         // MinValue means no date filter, so then every FS row of the company is eligible.
         if ( ! (DateTime.MinValue==AV12FEFechaAlta) )
         {
            AddWhere(sWhereString, "([FEFechaAlta] = @AV12FEFechaAlta)");
         }
         else
         {
            GXv_int1[1] = 1;
         }
         // A header id of 0 means no id filter. When both optional values are given, at most the
         // single invoice with that key is selected.
         if ( ! (0==AV13FECabId) )
         {
            AddWhere(sWhereString, "([FECabId] = @AV13FECabId)");
         }
         else
         {
            GXv_int1[2] = 1;
         }
         // The rows are sorted by the full key, which is company, date and header id, whatever
         // filters were applied.
         scmdbuf = scmdbuf + sWhereString + " ORDER BY [EmpresaId], [FEFechaAlta], [FECabId]";
         return new Object[] {scmdbuf, GXv_int1} ;
      }

      public override Object[] getDynamicStatement( int cursor ,
                                                    IGxContext context ,
                                                    Object[] dynConstraints )
      {
         // Cursor 0 gets every column it needs for updating and locks the rows with UPDLOCK. Any
         // other dynamic cursor, which here means cursor 5, gets only the four key and state
         // columns, without the lock.
         return conditional_P00082( ((cursor==0) ? "SELECT [FECabEstadoFactura], [FECabId], [FEFechaAlta], [EmpresaId], [FEEMIRUCEmisor], [FEXMLFirmadoSinSobre], [SobreId], [FENroOrdId], [FEError] FROM [FEFactura] WITH (UPDLOCK)" : "SELECT [FECabEstadoFactura], [FECabId], [FEFechaAlta], [EmpresaId] FROM [FEFactura]"), (DateTime)dynConstraints[0], (long)dynConstraints[1]);
      }

      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         // The position of each cursor in this array is the cursor number that callers and
         // getResults use.
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new UpdateCursor(def[1])
         ,new UpdateCursor(def[2])
         ,new ForEachCursor(def[3])
         ,new UpdateCursor(def[4])
         ,new ForEachCursor(def[5])
         ,new UpdateCursor(def[6])
       };
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00082;
            prmP00082 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,12,0) ,
            new ParDef("AV12FEFechaAlta",GXType.Date,8,0) ,
            new ParDef("AV13FECabId",GXType.Int64,12,0)
            };
            Object[] prmP00083;
            prmP00083 = new Object[] {
            new ParDef("FECabEstadoFactura",GXType.NChar,2,0){Nullable=true} ,
            new ParDef("SobreId",GXType.Int64,12,0){Nullable=true} ,
            new ParDef("FENroOrdId",GXType.Int16,4,0){Nullable=true} ,
            new ParDef("FEError",GXType.VarChar,2000,0){Nullable=true} ,
            new ParDef("EmpresaId",GXType.Int64,12,0) ,
            new ParDef("FEFechaAlta",GXType.Date,8,0) ,
            new ParDef("FECabId",GXType.Int64,12,0)
            };
            // Both UPDATE cursors, 1 and 2, run this same statement with the same parameters. The
            // state, Sobre id, order number and error can be set to null, while the three key
            // columns are never null.
            string sqlP00083 = "UPDATE [FEFactura] SET [FECabEstadoFactura]=@FECabEstadoFactura, [SobreId]=@SobreId, [FENroOrdId]=@FENroOrdId, [FEError]=@FEError  WHERE [EmpresaId] = @EmpresaId AND [FEFechaAlta] = @FEFechaAlta AND [FECabId] = @FECabId";
            Object[] prmP00085;
            prmP00085 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,12,0) ,
            new ParDef("AV14sobreId",GXType.Int64,12,0)
            };
            Object[] prmP00086;
            prmP00086 = new Object[] {
            new ParDef("SobreFechaHora",GXType.DateTime,8,5) ,
            new ParDef("SobreFecha",GXType.Date,8,0) ,
            new ParDef("SobreXMLGenerado",GXType.VarChar,2097152,0) ,
            new ParDef("SobreConsultaParm",GXType.VarChar,36,0) ,
            new ParDef("SobreConsultaFechaHora",GXType.DateTime,8,5) ,
            new ParDef("SobreConsultaRealizada",GXType.Boolean,4,0) ,
            new ParDef("SobreEnviado",GXType.Boolean,4,0) ,
            new ParDef("SobreEstado",GXType.NChar,2,0) ,
            new ParDef("EmpresaId",GXType.Int64,12,0) ,
            new ParDef("SobreId",GXType.Int64,12,0){Nullable=true}
            };
            Object[] prmP00088;
            prmP00088 = new Object[] {
            new ParDef("EmpresaId",GXType.Int64,12,0) ,
            new ParDef("SobreId",GXType.Int64,12,0){Nullable=true}
            };
            // P00082 and P00087 use the text "scmdbuf" because their real SQL comes from
            // getDynamicStatement. Both share the prmP00082 parameter list.
            def= new CursorDef[] {
                new CursorDef("P00082", "scmdbuf",true, GxErrorMask.GX_NOMASK, false, this,prmP00082,100, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00083", sqlP00083, GxErrorMask.GX_NOMASK,prmP00083)
               ,new CursorDef("P00084", sqlP00083, GxErrorMask.GX_NOMASK,prmP00083)
               ,new CursorDef("P00085", "SELECT [SobreId], [EmpresaId], [SobreFechaHora], [SobreFecha], [SobreXMLGenerado], [SobreConsultaParm], [SobreConsultaFechaHora], [SobreConsultaRealizada], [SobreEnviado], [SobreEstado] FROM [Sobre] WITH (UPDLOCK) WHERE [EmpresaId] = @AV8EmpresaId and [SobreId] = @AV14sobreId ORDER BY [EmpresaId], [SobreId]",true, GxErrorMask.GX_NOMASK, false, this,prmP00085,1, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00086", "UPDATE [Sobre] SET [SobreFechaHora]=@SobreFechaHora, [SobreFecha]=@SobreFecha, [SobreXMLGenerado]=@SobreXMLGenerado, [SobreConsultaParm]=@SobreConsultaParm, [SobreConsultaFechaHora]=@SobreConsultaFechaHora, [SobreConsultaRealizada]=@SobreConsultaRealizada, [SobreEnviado]=@SobreEnviado, [SobreEstado]=@SobreEstado  WHERE [EmpresaId] = @EmpresaId AND [SobreId] = @SobreId", GxErrorMask.GX_NOMASK,prmP00086)
               ,new CursorDef("P00087", "scmdbuf",true, GxErrorMask.GX_NOMASK, false, this,prmP00082,100, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00088", "INSERT INTO [Sobre]([EmpresaId], [SobreId]) VALUES(@EmpresaId, @SobreId)", GxErrorMask.GX_NOMASK,prmP00088)
            };
         }
      }

      public override void getResults( int cursor ,
                                       IFieldGetter rslt ,
                                       Object[] buf )
      {
         switch ( cursor )
         {
               // For cursor 0, columns 5 to 9 go into slots 5 to 14. Each value is followed by its
               // wasNull flag, so null values can be told apart from 0 or an empty string.
               case 0 :
                  ((long[]) buf[5])[0] = rslt.getLong(5);
                  ((bool[]) buf[6])[0] = rslt.wasNull(5);
                  ((string[]) buf[7])[0] = rslt.getVarchar(6);
                  ((bool[]) buf[8])[0] = rslt.wasNull(6);
                  ((long[]) buf[9])[0] = rslt.getLong(7);
                  ((bool[]) buf[10])[0] = rslt.wasNull(7);
                  ((short[]) buf[11])[0] = rslt.getShort(8);
                  ((bool[]) buf[12])[0] = rslt.wasNull(8);
                  ((string[]) buf[13])[0] = rslt.getVarchar(9);
                  ((bool[]) buf[14])[0] = rslt.wasNull(9);
                  // Falling through to case 5 fills slots 0 to 4 from columns 1 to 4, which cursor
                  // 0 shares with cursor 5.
                  goto case 5;
               // Cursor 3 copies the ten Sobre columns in SELECT order into slots 0 to 9. The
               // state is read as a fixed two-character string.
               case 3 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  ((long[]) buf[1])[0] = rslt.getLong(2);
                  ((DateTime[]) buf[2])[0] = rslt.getGXDateTime(3);
                  ((DateTime[]) buf[3])[0] = rslt.getGXDate(4);
                  ((string[]) buf[4])[0] = rslt.getVarchar(5);
                  ((string[]) buf[5])[0] = rslt.getVarchar(6);
                  ((DateTime[]) buf[6])[0] = rslt.getGXDateTime(7);
                  ((bool[]) buf[7])[0] = rslt.getBool(8);
                  ((bool[]) buf[8])[0] = rslt.getBool(9);
                  ((string[]) buf[9])[0] = rslt.getString(10, 2);
                  return;
               // Columns 1 to 4 are the state (with its null flag), FECabId, FEFechaAlta and
               // EmpresaId. Cursor 5 stops here, and cursor 0 arrives here after filling its extra
               // columns.
               case 5 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 2);
                  ((bool[]) buf[1])[0] = rslt.wasNull(1);
                  ((long[]) buf[2])[0] = rslt.getLong(2);
                  ((DateTime[]) buf[3])[0] = rslt.getGXDate(3);
                  ((long[]) buf[4])[0] = rslt.getLong(4);
                  return;
         }
      }

   }

}
