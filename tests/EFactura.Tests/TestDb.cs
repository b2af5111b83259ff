/*
 * Each TestDb points GX_DEFAULT_DB at a new SQLite file and keeps its own connection for seeding
 * and queries, so the tests' own SQL works on the same file. Exec and Scalar bind their arguments
 * by position as @p0, @p1 and so on. Invoice adds a pending invoice whose amounts agree. Dispose
 * closes the connection, clears the pools and deletes the file. Test parallelization is turned off
 * for the whole assembly.
 */
using System;
using System.IO;
using EFactura.Example;
using Microsoft.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EFactura.Tests
{
   /* A fresh database made from src/schema.sql, with one company, its parameters, a UI value and CAE ranges for types 101 and 111. */
   public sealed class TestDb : IDisposable
   {
      public const string CertName = "efactura-test";
      public const long Ruc = 219999830019;
      public const string RucReceptor = "211003420017";
      public static readonly DateTime Alta = new DateTime(2024, 5, 2);
      /// <summary>
      /// The GUID gives every instance its own file in the temp folder.
      /// </summary>
      private readonly string file = Path.Combine(Path.GetTempPath(), "efactura-" + Guid.NewGuid().ToString("N") + ".db");
      private readonly SqliteConnection connection;

      public TestDb( )
      {
         // The variable is process-wide, and each new TestDb overwrites it.
         Environment.SetEnvironmentVariable("GX_DEFAULT_DB", "Data Source=" + file);
         connection = new SqliteConnection("Data Source=" + file);
         connection.Open();
         Exec(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
         Exec("INSERT INTO Empresa VALUES (1, @p0, @p1)", Ruc, CertName);
         string esquemas = Path.Combine(AppContext.BaseDirectory, "esquemas") + Path.DirectorySeparatorChar;
         // TOPE_UI 5000, with the UI value of 6 inserted below, gives the 30000-peso limit that
         // the validation and signing tests depend on.
         foreach ( var (name, value) in new[] { ("DIRECTORIOESQUEMAS", esquemas), ("NAMESPACECFE", "http://cfe.dgi.gub.uy"), ("CFEVer", "1.0"), ("SOBRE_VERSION", "1.0"), ("SOBRE_CARATULA_VERSION", "1.0"), ("RUT_DGI", "214844360018"), ("TOPE_UI", "5000"), ("CNCertName", "localhost") } )
            Exec("INSERT INTO Parametro VALUES (@p0, @p1)", name, value);
         Exec("INSERT INTO UnidadIndexada VALUES ('2020-01-01 00:00:00', 6)");
         // Types 101 and 111 each get series A and numbers 1 to 100, with CAEUAS left unset, so
         // the first CFE of each type is number 1.
         foreach ( short tipo in new short[] { 101, 111 } )
            Exec("INSERT INTO CAES (EmpresaId, CAERucE, CAETCFE, CAESerie, CAEDNro, CAEHNro, CAEFA, CAEFVD, CAENA) VALUES (1, @p0, @p1, 'A', 1, 100, '2020-01-01 00:00:00', '2099-12-31 00:00:00', 90110000001)", Ruc, tipo);
      }

      public void Exec( string sql, params object[] args ) => Command(sql, args).ExecuteNonQuery();

      public object Scalar( string sql, params object[] args ) => Command(sql, args).ExecuteScalar();

      /* A pending invoice of the company dated Alta, in pesos, whose totals add up; an e-Factura (111) goes to RucReceptor. */
      public void Invoice( long cabId, short tipoCfe, decimal total = 1000 )
      {
         // Only an e-Factura gets a receiver, document type 2 with RucReceptor; other types get
         // type 0 and empty strings. The single total fills the non-taxed, total and payable
         // amounts, and all other amounts are 0.
         bool receptor = tipoCfe == 111;
         Exec("INSERT INTO FEFactura (EmpresaId, FEFechaAlta, FECabId, FECabEstadoFactura, FEIDDocTipoCFE, FEIDDocFchEmis, FEEMIRUCEmisor, FERECTipoDocRecep, FERECCodPaisRecep, FERECDocRecep, " +
              "FETOTTpoMoneda, FETOTTpoCambio, FETOTMntNoGrv, FETOTMntExpoyAsim, FETOTMntImpuestoPerc, FETOTMntIVaenSusp, FETOTMntNetoIvaTasaMin, FETOTMntNetoIVATasaBasica, FETOTMntNetoIVAOtra, FETOTMntTotal, FETOTMntTotRetenido, FETOTMontoNF, FETOTMntPagar) " +
              "VALUES (1, @p0, @p1, 'PE', @p2, @p0, @p3, @p4, @p5, @p6, 'UYU', 1, @p7, 0, 0, 0, 0, 0, 0, @p7, 0, 0, @p7)",
              Alta.ToString("yyyy-MM-dd HH:mm:ss"), cabId, tipoCfe, Ruc, receptor ? 2 : 0, receptor ? "UY" : "", receptor ? RucReceptor : "", total);
      }

      private SqliteCommand Command( string sql, object[] args )
      {
         SqliteCommand command = connection.CreateCommand();
         command.CommandText = sql;
         // Each argument binds to @p plus its index. A null argument becomes DBNull, so SQLite
         // stores NULL.
         for ( int i = 0; i < args.Length; i++ )
            command.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
         return command;
      }

      public void Dispose( )
      {
         connection.Dispose();
         // Clearing the pools drops pooled handles on the file so that File.Delete can remove it.
         SqliteConnection.ClearAllPools();
         File.Delete(file);
      }
   }

   public static class TestCert
   {
      /// <summary>
      /// Passes Certificado.Asegurar the certificate name that the Empresa row carries.
      /// </summary>
      public static void Ensure( ) => Certificado.Asegurar(TestDb.CertName);
   }
}
