/*
 * Rebuilds a SQLite database from the bundled scripts and makes sure company 1's certificate
 * exists. It then runs the procedures in order: process invoices 1 and 2, build an envelope, and
 * send it. Last, it prints the final state of each invoice and envelope. The setup connection is
 * closed before the procedures run, and their data store reads the same GX_DEFAULT_DB default.
 */
using System;
using System.IO;
using GeneXus.Programs;
using Microsoft.Data.Sqlite;

namespace EFactura.Example
{
   /* Makes a database with one company and two pending invoices, then processes them, packs the signed ones in an envelope and sends it to DGI's service at the URL given. */
   public static class Program
   {
      public static void Main( string[] args )
      {
         string url = args.Length > 0 ? args[0] : "http://127.0.0.1:8085/";
         string connectionString = Environment.GetEnvironmentVariable("GX_DEFAULT_DB") ?? "Data Source=efactura.db";
         // Each run starts from an empty database; File.Delete does nothing when the file is
         // absent.
         File.Delete(new SqliteConnectionStringBuilder(connectionString).DataSource);
         using ( var db = new SqliteConnection(connectionString) )
         {
            db.Open();
            SqliteCommand command = db.CreateCommand();
            // Schema, sample data and the two parameters run as one batch, so the parameters exist
            // before any procedure reads them.
            command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")) + File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "datos.sql")) +
                                  "INSERT INTO [Parametro] VALUES ('DIRECTORIOESQUEMAS', @esquemas), ('URL_DGI', @url);";
            // The schema directory is stored with a trailing separator.
            command.Parameters.AddWithValue("@esquemas", Path.Combine(AppContext.BaseDirectory, "esquemas") + Path.DirectorySeparatorChar);
            command.Parameters.AddWithValue("@url", url);
            command.ExecuteNonQuery();
            command.CommandText = "SELECT [EmpresaCertName] FROM [Empresa] WHERE [EmpresaId] = 1";
            // The subject comes from company 1's row, so the certificate created matches the name
            // that row gives.
            Certificado.Asegurar((string)command.ExecuteScalar());
         }
         DateTime alta = new DateTime(2026, 1, 2);
         foreach ( long cabId in new long[] { 1, 2 } )
            new procesarcfe().execute(1, alta, cabId, out string estado);
         new prcgenerarsobre().execute(1, DateTime.MinValue, 0, out long sobreId);
         new prcenviarsobre().execute(1, sobreId);
         using ( var db = new SqliteConnection(connectionString) )
         {
            db.Open();
            SqliteCommand command = db.CreateCommand();
            // In SQLite, concatenating NULL makes the whole string NULL and GetString would fail,
            // hence IFNULL on every optional column.
            command.CommandText = "SELECT 'CFE ' || [FECabId] || ' tipo ' || [FEIDDocTipoCFE] || ': ' || [FECabEstadoFactura] || ' ' || IFNULL([FEIDDocSerie], '') || ' ' || IFNULL([FEIDDocNro], '') || ' ' || IFNULL([FEError], '') FROM [FEFactura] " +
                                  "UNION ALL SELECT 'Sobre ' || [SobreId] || ': ' || IFNULL([SobreEstado], '') || ' id DGI ' || IFNULL([SobreIdReceptor], '') || ' ' || IFNULL([SobreErrorWS], '') FROM [Sobre]";
            using SqliteDataReader reader = command.ExecuteReader();
            // TrimEnd drops the trailing blanks left when the last fields are empty.
            while ( reader.Read() )
               Console.WriteLine(reader.GetString(0).TrimEnd());
         }
      }
   }
}
