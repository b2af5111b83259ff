/*
 * Serves a procedure that links FEFactura rows in state 'FS' to a SobreEE row. Eight cursors are
 * numbered by their place in def. Cursors 0 and 6 are SELECTs on FEFactura whose text and
 * parameter use are built per call by conditional_P001S2. Cursors 1 to 3 share one UPDATE of
 * FEFactura, 4 reads a SobreEE row under UPDLOCK, 5 rewrites that row and 7 inserts a bare key
 * row. getResults copies the columns of cursors 0, 4 and 6 into caller buffers, each nullable
 * column followed by its null flag.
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
   public class prcgenerarsobreee__default : DataStoreHelperBase, IDataStoreHelper
   {
      /// <summary>
      /// Appends filters to the SELECT text passed in scmdbuf and returns that text with a small
      /// array of flags. EmpresaId and the 'FS' state are always filtered, while the date and
      /// FECabId filters are added only when set. Positions 1 and 2 of the flags line up with
      /// AV10FEFechaAlta and AV11FECabId in prmP001S2 and get 1 when their filter is left out.
      /// Position 0 stays 0 since EmpresaId is always bound.
      /// </summary>
      protected Object[] conditional_P001S2( string scmdbuf ,
                                             DateTime AV10FEFechaAlta ,
                                             long AV11FECabId )
      {
         System.Text.StringBuilder sWhereString = new System.Text.StringBuilder();
         short[] GXv_int1 = new short[3];
         AddWhere(sWhereString, "([EmpresaId] = @AV8EmpresaId)");
         AddWhere(sWhereString, "([FEEstadoEntreEmpresas] = 'FS')");
         // DateTime.MinValue counts as no date. Example: MinValue with FECabId 42 filters on
         // EmpresaId, state and FECabId only, and the flags end as {0, 1, 0}.
         if ( ! (DateTime.MinValue==AV10FEFechaAlta) )
         {
            AddWhere(sWhereString, "([FEFechaAlta] = @AV10FEFechaAlta)");
         }
         else
         {
            GXv_int1[1] = 1;
         }
         // A FECabId of 0 counts as unset, so rows are not filtered by id.
         if ( ! (0==AV11FECabId) )
         {
            AddWhere(sWhereString, "([FECabId] = @AV11FECabId)");
         }
         else
         {
            GXv_int1[2] = 1;
         }
         // FERECDocRecep comes first in the ordering, so rows are read by that column before the
         // key columns.
         scmdbuf = scmdbuf + sWhereString + " ORDER BY [FERECDocRecep], [EmpresaId], [FEFechaAlta], [FECabId]";
         return new Object[] {scmdbuf, GXv_int1} ;
      }

      /// <summary>
      /// Cursor 0 gets the full eleven-column FEFactura select under UPDLOCK, which getResults case
      /// 0 reads. Any other cursor number gets the four-column select without a lock, the layout
      /// case 6 reads. dynConstraints must hold a DateTime at 0 and a long at 1, or the casts throw
      /// InvalidCastException.
      /// </summary>
      public override Object[] getDynamicStatement( int cursor ,
                                                    IGxContext context ,
                                                    Object[] dynConstraints )
      {
         return conditional_P001S2( ((cursor==0) ? "SELECT [EmpresaId], [FEEstadoEntreEmpresas], [FECabId], [FEFechaAlta], [FEEMICorreoEmisor], [FECorreoReceptor], [FEEMIRUCEmisor], [FEXMLFirmadoSinSobreAdenda], [SobreEEId], [FENroOrdIdEE], [FERECDocRecep] FROM [FEFactura] WITH (UPDLOCK)" : "SELECT [FEEstadoEntreEmpresas], [FECabId], [FEFechaAlta], [EmpresaId] FROM [FEFactura]"), (DateTime)dynConstraints[0], (long)dynConstraints[1]);
      }

      /// <summary>
      /// The order here fixes the cursor numbers used everywhere else. Position n wraps def[n]:
      /// SELECTs go in ForEachCursor, while the UPDATEs and the INSERT at 7 go in UpdateCursor.
      /// </summary>
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new UpdateCursor(def[1])
         ,new UpdateCursor(def[2])
         ,new UpdateCursor(def[3])
         ,new ForEachCursor(def[4])
         ,new UpdateCursor(def[5])
         ,new ForEachCursor(def[6])
         ,new UpdateCursor(def[7])
       };
      }

      /// <summary>
      /// Static, so it is built by the first cursorDefinitions call and then shared by every
      /// instance.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP001S2;
            prmP001S2 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,12,0) ,
            new ParDef("AV10FEFechaAlta",GXType.Date,8,0) ,
            new ParDef("AV11FECabId",GXType.Int64,12,0)
            };
            Object[] prmP001S3;
            prmP001S3 = new Object[] {
            new ParDef("FEEstadoEntreEmpresas",GXType.NChar,2,0){Nullable=true} ,
            new ParDef("SobreEEId",GXType.Int64,12,0){Nullable=true} ,
            new ParDef("FENroOrdIdEE",GXType.Int16,4,0){Nullable=true} ,
            new ParDef("EmpresaId",GXType.Int64,12,0) ,
            new ParDef("FEFechaAlta",GXType.Date,8,0) ,
            new ParDef("FECabId",GXType.Int64,12,0)
            };
            // The three SET values come first and the three key columns last, matching the order
            // of prmP001S3. Cursors 1, 2 and 3 all use this same text and parameter list.
            string sqlP001S3 = "UPDATE [FEFactura] SET [FEEstadoEntreEmpresas]=@FEEstadoEntreEmpresas, [SobreEEId]=@SobreEEId, [FENroOrdIdEE]=@FENroOrdIdEE  WHERE [EmpresaId] = @EmpresaId AND [FEFechaAlta] = @FEFechaAlta AND [FECabId] = @FECabId";
            // Parameters of cursor 4, which locks one SobreEE row by company and id.
            Object[] prmP001S6;
            prmP001S6 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,12,0) ,
            new ParDef("AV24SobreEEId",GXType.Int64,12,0)
            };
            // Fifteen SET values, then EmpresaId and SobreEEId as the WHERE key of cursor 5.
            Object[] prmP001S7;
            prmP001S7 = new Object[] {
            new ParDef("SobreEEIdEmisor",GXType.Int64,12,0){Nullable=true} ,
            new ParDef("SobreEEFechaHora",GXType.DateTime,8,5){Nullable=true} ,
            new ParDef("SobreEEFecha",GXType.Date,8,0){Nullable=true} ,
            new ParDef("SobreEEXMLGenerado",GXType.VarChar,2097152,0){Nullable=true} ,
            new ParDef("SobreEEIdReceptor",GXType.Int64,12,0){Nullable=true} ,
            new ParDef("SobreEEEnviado",GXType.Boolean,4,0){Nullable=true} ,
            new ParDef("SobreEEEstado",GXType.NChar,2,0){Nullable=true} ,
            new ParDef("SobreEEACKSobreRecGen",GXType.Boolean,4,0){Nullable=true} ,
            new ParDef("SobreEEACKCFERecGen",GXType.Boolean,4,0){Nullable=true} ,
            new ParDef("SobreEEACKSobre",GXType.VarChar,2097152,0){Nullable=true} ,
            new ParDef("SobreEEACKCFE",GXType.VarChar,2097152,0){Nullable=true} ,
            new ParDef("SobreEECorreoOrigen",GXType.VarChar,100,0){Nullable=true} ,
            new ParDef("SobreEECorreoDestinatario",GXType.VarChar,100,0){Nullable=true} ,
            new ParDef("SobreEERUTEmisor",GXType.Int64,12,0){Nullable=true} ,
            new ParDef("SobreEERUTReceptor",GXType.Int64,12,0){Nullable=true} ,
            new ParDef("EmpresaId",GXType.Int64,12,0) ,
            new ParDef("SobreEEId",GXType.Int64,12,0){Nullable=true}
            };
            // Only the two key columns are named in the INSERT of cursor 7. The other SobreEE
            // columns are not given values there.
            Object[] prmP001S9;
            prmP001S9 = new Object[] {
            new ParDef("EmpresaId",GXType.Int64,12,0) ,
            new ParDef("SobreEEId",GXType.Int64,12,0){Nullable=true}
            };
            // Cursors 0 and 6 carry the placeholder text "scmdbuf" and reuse prmP001S2. Their real
            // text comes from getDynamicStatement.
            def= new CursorDef[] {
                new CursorDef("P001S2", "scmdbuf",true, GxErrorMask.GX_NOMASK, false, this,prmP001S2,100, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P001S3", sqlP001S3, GxErrorMask.GX_NOMASK,prmP001S3)
               ,new CursorDef("P001S4", sqlP001S3, GxErrorMask.GX_NOMASK,prmP001S3)
               ,new CursorDef("P001S5", sqlP001S3, GxErrorMask.GX_NOMASK,prmP001S3)
               ,new CursorDef("P001S6", "SELECT [SobreEEId], [EmpresaId], [SobreEEIdEmisor], [SobreEEFechaHora], [SobreEEFecha], [SobreEEXMLGenerado], [SobreEEIdReceptor], [SobreEEEnviado], [SobreEEEstado], [SobreEEACKSobreRecGen], [SobreEEACKCFERecGen], [SobreEEACKSobre], [SobreEEACKCFE], [SobreEECorreoOrigen], [SobreEECorreoDestinatario], [SobreEERUTEmisor], [SobreEERUTReceptor] FROM [SobreEE] WITH (UPDLOCK) WHERE [EmpresaId] = @AV8EmpresaId and [SobreEEId] = @AV24SobreEEId ORDER BY [EmpresaId], [SobreEEId]",true, GxErrorMask.GX_NOMASK, false, this,prmP001S6,1, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P001S7", "UPDATE [SobreEE] SET [SobreEEIdEmisor]=@SobreEEIdEmisor, [SobreEEFechaHora]=@SobreEEFechaHora, [SobreEEFecha]=@SobreEEFecha, [SobreEEXMLGenerado]=@SobreEEXMLGenerado, [SobreEEIdReceptor]=@SobreEEIdReceptor, [SobreEEEnviado]=@SobreEEEnviado, [SobreEEEstado]=@SobreEEEstado, [SobreEEACKSobreRecGen]=@SobreEEACKSobreRecGen, [SobreEEACKCFERecGen]=@SobreEEACKCFERecGen, [SobreEEACKSobre]=@SobreEEACKSobre, [SobreEEACKCFE]=@SobreEEACKCFE, [SobreEECorreoOrigen]=@SobreEECorreoOrigen, [SobreEECorreoDestinatario]=@SobreEECorreoDestinatario, [SobreEERUTEmisor]=@SobreEERUTEmisor, [SobreEERUTReceptor]=@SobreEERUTReceptor  WHERE [EmpresaId] = @EmpresaId AND [SobreEEId] = @SobreEEId", GxErrorMask.GX_NOMASK,prmP001S7)
               ,new CursorDef("P001S8", "scmdbuf",true, GxErrorMask.GX_NOMASK, false, this,prmP001S2,100, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P001S9", "INSERT INTO [SobreEE]([EmpresaId], [SobreEEId]) VALUES(@EmpresaId, @SobreEEId)", GxErrorMask.GX_NOMASK,prmP001S9)
            };
         }
      }

      /// <summary>
      /// Copies the current row of a SELECT cursor into buf, one single-element array per slot. A
      /// nullable column takes two slots, the value and then its wasNull flag, so slot and column
      /// numbers drift apart. In case 0, column 5 goes to buf[5] and its flag to buf[6]. Cursors
      /// with no case here, the UPDATEs and the INSERT, write nothing.
      /// </summary>
      public override void getResults( int cursor ,
                                       IFieldGetter rslt ,
                                       Object[] buf )
      {
         switch ( cursor )
         {
               // Eleven columns fill nineteen slots. EmpresaId, FECabId and FEFechaAlta carry no
               // null flag, and column 2 is read as a two-character string.
               case 0 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  ((string[]) buf[1])[0] = rslt.getString(2, 2);
                  ((bool[]) buf[2])[0] = rslt.wasNull(2);
                  ((long[]) buf[3])[0] = rslt.getLong(3);
                  ((DateTime[]) buf[4])[0] = rslt.getGXDate(4);
                  ((string[]) buf[5])[0] = rslt.getVarchar(5);
                  ((bool[]) buf[6])[0] = rslt.wasNull(5);
                  ((string[]) buf[7])[0] = rslt.getVarchar(6);
                  ((bool[]) buf[8])[0] = rslt.wasNull(6);
                  ((long[]) buf[9])[0] = rslt.getLong(7);
                  ((bool[]) buf[10])[0] = rslt.wasNull(7);
                  ((string[]) buf[11])[0] = rslt.getVarchar(8);
                  ((bool[]) buf[12])[0] = rslt.wasNull(8);
                  ((long[]) buf[13])[0] = rslt.getLong(9);
                  ((bool[]) buf[14])[0] = rslt.wasNull(9);
                  ((short[]) buf[15])[0] = rslt.getShort(10);
                  ((bool[]) buf[16])[0] = rslt.wasNull(10);
                  ((string[]) buf[17])[0] = rslt.getVarchar(11);
                  ((bool[]) buf[18])[0] = rslt.wasNull(11);
                  return;
               // Seventeen SobreEE columns fill thirty-two slots, and only the two key columns
               // come without a flag.
               case 4 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  ((long[]) buf[1])[0] = rslt.getLong(2);
                  ((long[]) buf[2])[0] = rslt.getLong(3);
                  ((bool[]) buf[3])[0] = rslt.wasNull(3);
                  ((DateTime[]) buf[4])[0] = rslt.getGXDateTime(4);
                  ((bool[]) buf[5])[0] = rslt.wasNull(4);
                  ((DateTime[]) buf[6])[0] = rslt.getGXDate(5);
                  ((bool[]) buf[7])[0] = rslt.wasNull(5);
                  ((string[]) buf[8])[0] = rslt.getVarchar(6);
                  ((bool[]) buf[9])[0] = rslt.wasNull(6);
                  ((long[]) buf[10])[0] = rslt.getLong(7);
                  ((bool[]) buf[11])[0] = rslt.wasNull(7);
                  ((bool[]) buf[12])[0] = rslt.getBool(8);
                  ((bool[]) buf[13])[0] = rslt.wasNull(8);
                  ((string[]) buf[14])[0] = rslt.getString(9, 2);
                  ((bool[]) buf[15])[0] = rslt.wasNull(9);
                  ((bool[]) buf[16])[0] = rslt.getBool(10);
                  ((bool[]) buf[17])[0] = rslt.wasNull(10);
                  ((bool[]) buf[18])[0] = rslt.getBool(11);
                  ((bool[]) buf[19])[0] = rslt.wasNull(11);
                  ((string[]) buf[20])[0] = rslt.getVarchar(12);
                  ((bool[]) buf[21])[0] = rslt.wasNull(12);
                  ((string[]) buf[22])[0] = rslt.getVarchar(13);
                  ((bool[]) buf[23])[0] = rslt.wasNull(13);
                  ((string[]) buf[24])[0] = rslt.getVarchar(14);
                  ((bool[]) buf[25])[0] = rslt.wasNull(14);
                  ((string[]) buf[26])[0] = rslt.getVarchar(15);
                  ((bool[]) buf[27])[0] = rslt.wasNull(15);
                  ((long[]) buf[28])[0] = rslt.getLong(16);
                  ((bool[]) buf[29])[0] = rslt.wasNull(16);
                  ((long[]) buf[30])[0] = rslt.getLong(17);
                  ((bool[]) buf[31])[0] = rslt.wasNull(17);
                  return;
               // The narrower select of cursor 6 puts four columns in five slots, and only the
               // state column has a null flag.
               case 6 :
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
