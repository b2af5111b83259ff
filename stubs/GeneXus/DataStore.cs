// Stands in for the GeneXus runtime: the data store "Default", a SQLite database standing in for SQL Server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using GeneXus.Data.NTier;
using Microsoft.Data.Sqlite;

namespace GeneXus.Data
{
   public class GxDataStore : IGxDataStore
   {
      private readonly string connectionString;
      private SqliteConnection connection;

      public GxDataStore( string connectionString )
      {
         this.connectionString = connectionString;
      }

      public SmartCacheProvider SmartCacheProvider { get; } = new SmartCacheProvider();

      public SqliteConnection Connection
      {
         get
         {
            if ( connection == null )
            {
               connection = new SqliteConnection(connectionString);
               connection.Open();
            }
            return connection;
         }
      }

      public void Close( )
      {
         connection?.Dispose();
         connection = null;
      }
   }
}

namespace GeneXus.Data.ADO
{
   /* Turns the T-SQL that the procedures were generated with into SQLite. */
   public static class SqlText
   {
      private static readonly Regex Hints = new Regex(@"\s+WITH\s*\(\s*(NOLOCK|UPDLOCK)\s*\)|\s+OPTION\s*\(.*\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
      private static readonly Regex Top = new Regex(@"^\s*SELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);

      public static string ToSqlite( string sql )
      {
         sql = Hints.Replace(sql, "");
         Match top = Top.Match(sql);
         if ( top.Success )
            sql = "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
         return sql;
      }

      /* The distinct @name and :name parameters, in order, outside quoted literals. */
      public static List<string> ParameterNames( string sql )
      {
         var names = new List<string>();
         bool quoted = false;
         for ( int i = 0; i < sql.Length; i++ )
         {
            char c = sql[i];
            if ( c == '\'' )
               quoted = ! quoted;
            else if ( ! quoted && ( c == '@' || c == ':' ) && i + 1 < sql.Length && ( char.IsLetter(sql[i + 1]) || sql[i + 1] == '_' ) )
            {
               int end = i + 1;
               while ( end < sql.Length && ( char.IsLetterOrDigit(sql[end]) || sql[end] == '_' ) )
                  end++;
               string name = sql.Substring(i, end - i);
               if ( ! names.Contains(name) )
                  names.Add(name);
               i = end - 1;
            }
         }
         return names;
      }

      /* Dates as text that compares and sorts as text, bools as 0/1. */
      public static object ToDb( object value )
      {
         switch ( value )
         {
            case null:
               return DBNull.Value;
            case DateTime d:
               return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            case bool b:
               return b ? 1 : 0;
            default:
               return value;
         }
      }
   }
}
