// Stands in for the GeneXus runtime: cursors, their definitions and the data store provider that runs them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Procedure;
using Microsoft.Data.Sqlite;

namespace GeneXus.Data.NTier
{
   [Flags]
   public enum GxErrorMask { GX_NOMASK = 0, GX_MASKLOOPLOCK = 1 }

   public enum GxCacheFrequency { OFF = 0 }

   public enum GXType { Int16, Int32, Int64, Number, Decimal, Boolean, Char, NChar, VarChar, LongVarChar, Date, DateTime, DateTime2 }

   public class SmartCacheProvider
   {
      /* There is no cache to invalidate. */
      public void SetUpdated( string table )
      {
      }
   }

   public interface IGxDataStore
   {
      SmartCacheProvider SmartCacheProvider { get; }
   }

   public static class DataStoreUtil
   {
      /* Data stores open on first use. */
      public static void LoadDataStores( IGxContext context )
      {
      }
   }

   public class ParDef
   {
      /// <summary>
      /// This stub drops length and decimals, so parameters are bound with no declared size or
      /// scale, which the GeneXus runtime's ParDef would carry.
      /// </summary>
      public ParDef( string name, GXType type, int length, int decimals )
      {
         Name = name;
         Type = type;
      }

      public string Name { get; }
      public GXType Type { get; }
      public bool Nullable { get; set; }
   }

   public class CursorDef
   {
      /// <summary>
      /// Only the name, statement and parameters are kept in this stub. The nested-cursor flag,
      /// error mask, block size, cache frequency, hold and for-first arguments are ignored, whereas
      /// the GeneXus runtime acts on them.
      /// </summary>
      public CursorDef( string name, string stmt, bool hasNestedCursor, GxErrorMask errMask, bool isForFirst, IDataStoreHelper parent, Object[] parmBinds, int blockSize, GxCacheFrequency cacheFrequency, bool hold, bool forFirst )
      {
         Name = name;
         Stmt = stmt;
         Parameters = parmBinds ?? new Object[0];
      }

      public CursorDef( string name, string stmt, bool hasNestedCursor, GxErrorMask errMask, bool isForFirst, IDataStoreHelper parent, int blockSize, bool hold, bool forFirst ) : this(name, stmt, hasNestedCursor, errMask, isForFirst, parent, null, blockSize, GxCacheFrequency.OFF, hold, forFirst)
      {
      }

      public CursorDef( string name, string stmt, GxErrorMask errMask, Object[] parmBinds, int blockSize, GxCacheFrequency cacheFrequency, bool hold, bool forFirst ) : this(name, stmt, false, errMask, false, null, parmBinds, blockSize, cacheFrequency, hold, forFirst)
      {
      }

      public CursorDef( string name, string stmt, GxErrorMask errMask, Object[] parmBinds ) : this(name, stmt, false, errMask, false, null, parmBinds, 1, GxCacheFrequency.OFF, false, false)
      {
      }

      public string Name { get; }
      public string Stmt { get; }
      public Object[] Parameters { get; }
   }

   public interface IFieldGetter
   {
      short getShort( int i );
      int getInt( int i );
      long getLong( int i );
      decimal getDecimal( int i );
      bool getBool( int i );
      string getString( int i, int length );
      string getVarchar( int i );
      string getLongVarchar( int i );
      DateTime getGXDate( int i );
      DateTime getGXDateTime( int i );
      bool wasNull( int i );
   }

   public interface IFieldSetter
   {
      void SetParameter( int i, object value );
      void SetParameterDatetime( int i, DateTime value );
   }

   public interface IDataStoreHelper
   {
      ICursor[] getCursors( );
      void getResults( int cursor, IFieldGetter rslt, Object[] buf );
      void setParameters( int cursor, IFieldSetter stmt, Object[] parms );
      Object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints );
   }

   public class DataStoreHelperBase
   {
      protected IDataStoreHelper dataStoreHelper;

      public virtual void getResults( int cursor, IFieldGetter rslt, Object[] buf )
      {
      }

      /* Binds parms in the order of the cursor's ParDef list; a Nullable ParDef takes an (isNull, value) pair. */
      public virtual void setParameters( int cursor, IFieldSetter stmt, Object[] parms )
      {
         var command = (GxCommand)stmt;
         int p = 0, bound = 0;
         for ( int k = 0; k < command.Def.Parameters.Length; k++ )
         {
            object value;
            if ( ( (ParDef)command.Def.Parameters[k] ).Nullable )
            {
               value = (bool)parms[p] ? null : parms[p + 1];
               p += 2;
            }
            else
               value = parms[p++];
            if ( command.Skip == null || command.Skip[k] == 0 )
               stmt.SetParameter(++bound, value);
         }
      }

      public virtual Object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints ) => null;

      protected void AddWhere( StringBuilder cmdBuffer, string condition )
      {
         cmdBuffer.Append(cmdBuffer.Length == 0 ? " WHERE " : " and ").Append(condition);
      }
   }

   /* A statement ready to run: binds the i-th distinct parameter name of its text. */
   public class GxCommand : IFieldSetter
   {
      internal GxCommand( SqliteCommand command, CursorDef def, short[] skip )
      {
         Command = command;
         Def = def;
         Skip = skip;
         Names = SqlText.ParameterNames(command.CommandText);
      }

      internal SqliteCommand Command { get; }
      internal CursorDef Def { get; }
      internal short[] Skip { get; }
      private List<string> Names { get; }

      public void SetParameter( int i, object value ) => Command.Parameters.AddWithValue(Names[i - 1], SqlText.ToDb(value));

      public void SetParameterDatetime( int i, DateTime value ) => SetParameter(i, value);
   }

   /* One row read by a ForEachCursor. */
   internal class GxRow : IFieldGetter
   {
      private readonly object[] values;

      internal GxRow( object[] values )
      {
         this.values = values;
      }

      private object Value( int i ) => values[i - 1] is DBNull ? null : values[i - 1];

      public bool wasNull( int i ) => Value(i) == null;
      public short getShort( int i ) => Convert.ToInt16(Value(i) ?? 0, CultureInfo.InvariantCulture);
      public int getInt( int i ) => Convert.ToInt32(Value(i) ?? 0, CultureInfo.InvariantCulture);
      public long getLong( int i ) => Convert.ToInt64(Value(i) ?? 0, CultureInfo.InvariantCulture);
      public decimal getDecimal( int i ) => Convert.ToDecimal(Value(i) ?? 0, CultureInfo.InvariantCulture);
      public bool getBool( int i ) => getLong(i) != 0;
      public string getVarchar( int i ) => Convert.ToString(Value(i), CultureInfo.InvariantCulture) ?? "";
      public string getString( int i, int length ) => getVarchar(i);
      public string getLongVarchar( int i ) => getVarchar(i);
      public DateTime getGXDate( int i ) => getGXDateTime(i).Date;
      public DateTime getGXDateTime( int i ) => Value(i) == null ? DateTime.MinValue : DateTime.Parse(getVarchar(i), CultureInfo.InvariantCulture);
   }

   public interface ICursor
   {
   }

   public abstract class Cursor : ICursor
   {
      protected Cursor( CursorDef def )
      {
         Def = def;
      }

      internal CursorDef Def { get; }
      internal int Status { get; set; }
      internal string DynamicStmt { get; set; }
      internal short[] Skip { get; set; }

      internal abstract void Execute( SqliteCommand command );

      internal virtual void ReadNext( )
      {
         Status = 101;
      }
   }

   /* Reads its rows whole at execute, so that updates made inside the loop don't disturb it. */
   public class ForEachCursor : Cursor
   {
      private List<object[]> rows;
      private int current;

      public ForEachCursor( CursorDef def ) : base(def)
      {
      }

      internal Action<GxRow> Load { get; set; }

      internal override void Execute( SqliteCommand command )
      {
         rows = new List<object[]>();
         using ( SqliteDataReader reader = command.ExecuteReader() )
         {
            while ( reader.Read() )
            {
               var values = new object[reader.FieldCount];
               reader.GetValues(values);
               rows.Add(values);
            }
         }
         current = -1;
         ReadNext();
      }

      internal override void ReadNext( )
      {
         current++;
         Status = current < rows.Count ? 0 : 101;
         if ( Status == 0 )
            Load(new GxRow(rows[current]));
      }
   }

   public class UpdateCursor : Cursor
   {
      public UpdateCursor( CursorDef def ) : base(def)
      {
      }

      /* Status 1 when an insert finds its key already there. */
      internal override void Execute( SqliteCommand command )
      {
         try
         {
            command.ExecuteNonQuery();
            Status = 0;
         }
         catch ( SqliteException e ) when ( e.SqliteExtendedErrorCode == 1555 || e.SqliteExtendedErrorCode == 2067 )
         {
            Status = 1;
         }
      }
   }

   public interface IDataStoreProvider
   {
      void execute( int cursor, Object[] parms );
      short getStatus( int cursor );
      void readNext( int cursor );
      void close( int cursor );
      void dynParam( int cursor, Object[] dynConstraints );
   }

   public class DataStoreProvider : IDataStoreProvider
   {
      private readonly IGxContext context;
      private readonly IDataStoreHelper helper;
      private readonly ICursor[] cursors;

      public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
      {
         this.context = context;
         this.helper = helper;
         cursors = helper.getCursors();
         for ( int i = 0; i < cursors.Length; i++ )
         {
            int cursor = i;
            if ( cursors[i] is ForEachCursor forEach )
               forEach.Load = row => helper.getResults(cursor, row, buffers[cursor]);
         }
      }

      public void execute( int cursor, Object[] parms )
      {
         var current = (Cursor)cursors[cursor];
         var store = (GxDataStore)context.GetDataStore("Default");
         using ( SqliteCommand command = store.Connection.CreateCommand() )
         {
            command.CommandText = SqlText.ToSqlite(current.DynamicStmt ?? current.Def.Stmt);
            helper.setParameters(cursor, new GxCommand(command, current.Def, current.Skip), parms);
            current.Execute(command);
         }
      }

      public short getStatus( int cursor ) => (short)( (Cursor)cursors[cursor] ).Status;

      public void readNext( int cursor ) => ( (Cursor)cursors[cursor] ).ReadNext();

      /// <summary>
      /// Closing does nothing in this stub. The rows a ForEachCursor read stay in memory until that
      /// cursor executes again, unlike the GeneXus runtime, which closes the cursor here.
      /// </summary>
      public void close( int cursor )
      {
      }

      /* The helper's statement and the parameters it leaves out, for the next execute of that cursor. */
      public void dynParam( int cursor, Object[] dynConstraints )
      {
         Object[] dynamic = helper.getDynamicStatement(cursor, context, (Object[])dynConstraints[0]);
         ( (Cursor)cursors[cursor] ).DynamicStmt = (string)dynamic[0];
         ( (Cursor)cursors[cursor] ).Skip = (short[])dynamic[1];
      }
   }
}
