/*
 * Each test builds a fresh TestDb, seeds or edits rows with SQL, runs one procedure with a new
 * GxContext, and asserts on its out values and on the rows it leaves behind. DameCae wraps
 * prcdamecae so the numbering tests can call it several times on one context, and it checks the
 * fixed range fields on every success. The validation theory changes one invoice through UPDATE
 * fragments. The schema theory writes its own small XSD to the temp folder.
 */
using System;
using System.IO;
using GeneXus.Application;
using GeneXus.Programs;
using Xunit;

namespace EFactura.Tests
{
   /* The checks, formats and CAE numbering that procesarcfe relies on, through the procedures themselves. */
   public class ChecksTests
   {
      /// <summary>
      /// Both cases expect zero-padded fields and a trailing Z; for example, 5:04:09 becomes
      /// 05:04:09.
      /// </summary>
      [Theory]
      [InlineData(2024, 3, 7, 5, 4, 9, "2024-03-07T05:04:09Z")]
      [InlineData(2024, 12, 31, 23, 59, 58, "2024-12-31T23:59:58Z")]
      public void FechaHoraAString( int y, int m, int d, int h, int mi, int s, string esperado )
      {
         new prcfechahoraastring(new GxContext()).execute(new DateTime(y, m, d, h, mi, s), out string texto);
         Assert.Equal(esperado, texto);
      }

      /// <summary>
      /// Asks for the next number for company 1, type 101. When a number is granted, the range
      /// fields must match the CAES row that TestDb inserts (numbers 1 to 100, plus its expiry and
      /// CAENA), so each successful call also checks that the right range was read.
      /// </summary>
      private static (bool ok, string serie, int nro) DameCae( GxContext context, DateTime fecha )
      {
         new prcdamecae(context).execute(1, 101, fecha, out _, out DateTime fvd, out int dnro, out int hnro, out long na, out string serie, out int nro, out bool ok);
         if ( ok )
            Assert.Equal((new DateTime(2099, 12, 31), 1, 100, 90110000001L), (fvd, dnro, hnro, na));
         return (ok, serie, nro);
      }

      [Fact]
      public void DameCaeNumeraElRangoHastaAgotarlo( )
      {
         using var db = new TestDb();
         var context = new GxContext();
         // The first two calls get numbers 1 and 2 in series A. The second call is ten hours later
         // on the same day, and the count below relies on that: both used rows must carry Alta's
         // date with no time part.
         Assert.Equal((true, "A", 1), DameCae(context, TestDb.Alta));
         Assert.Equal((true, "A", 2), DameCae(context, TestDb.Alta.AddHours(10)));
         Assert.Equal(2L, db.Scalar("SELECT COUNT(*) FROM CAESCAESUtilizados WHERE EmpresaId = 1 AND CAERucE = @p0 AND CAETCFE = 101 AND CAESerie = 'A' AND CAEDNro = 1 AND CAEUtilizadoNro IN (1, 2) AND CAEUtilizadoEstado = 'U' AND CAEUtilizadoFecha = '2024-05-02 00:00:00'", TestDb.Ruc));
         // A day past the range's expiry and a day before its CAEFA both give no number.
         Assert.False(DameCae(context, new DateTime(2100, 1, 1)).ok);
         Assert.False(DameCae(context, new DateTime(2019, 12, 31)).ok);
         // CAEUAS behaves as the last number used. Setting it to 99 leaves only 100, so one more
         // call takes 100 and the next finds the range used up.
         db.Exec("UPDATE CAES SET CAEUAS = 99 WHERE CAETCFE = 101");
         Assert.Equal((true, "A", 100), DameCae(context, TestDb.Alta));
         Assert.False(DameCae(context, TestDb.Alta).ok);
      }

      [Fact]
      public void AnularCaeMarcaSoloEseNumero( )
      {
         using var db = new TestDb();
         var context = new GxContext();
         // These calls take numbers 1 and 2. Cancelling 2 must change its state from U to A and
         // leave 1 at U.
         DameCae(context, TestDb.Alta);
         DameCae(context, TestDb.Alta);
         new prcanularcae(context).execute(1, 101, "A", 2, TestDb.Alta);
         Assert.Equal("U", db.Scalar("SELECT CAEUtilizadoEstado FROM CAESCAESUtilizados WHERE CAEUtilizadoNro = 1"));
         Assert.Equal("A", db.Scalar("SELECT CAEUtilizadoEstado FROM CAESCAESUtilizados WHERE CAEUtilizadoNro = 2"));
      }

      /// <summary>
      /// This message is expected when an e-Ticket over the UI limit has no identified receiver.
      /// Several cases reach it by raising the totals or by switching currency.
      /// </summary>
      private const string SinReceptor = "A-60-FERECTipoDocRecep - Dato inválido. Debe identificarse con 2:RUC, 3:CI, 4:Otro, 5:Pasaporte, 6:DNI";
      private const string Ci = "FERECTipoDocRecep = 3, FERECCodPaisRecep = 'UY', FERECDocRecep = ";

      /// <summary>
      /// Each case applies its fragment to the invoice that TestDb.Invoice built. An empty message
      /// means the invoice is valid, so error must be true exactly when a message is expected. With
      /// TOPE_UI 5000 and a UI value of 6, the limit is 30000 pesos: 30000 passes, 30000.01 needs a
      /// receiver, and USD at 40 turns the 1000 total into 40000.
      /// </summary>
      [Theory]
      [InlineData(101, "", "")]
      [InlineData(111, "", "")]
      [InlineData(101, Ci + "'1.234.567-2', FETOTMntNoGrv = 40000, FETOTMntTotal = 40000, FETOTMntPagar = 40000", "")]
      [InlineData(101, Ci + "'1.234.567-3'", "A-62-FERECDocRecep - C.I Emisor. Dígito verificador no valido")]
      [InlineData(111, "FERECDocRecep = '211003420018'", "A-62-FERECDocRecep - RUC no valido")]
      [InlineData(101, "FETOTMntNoGrv = 30000, FETOTMntTotal = 30000, FETOTMntPagar = 30000", "")]
      [InlineData(101, "FETOTMntNoGrv = 30000.01, FETOTMntTotal = 30000.01, FETOTMntPagar = 30000.01", SinReceptor)]
      [InlineData(101, "FETOTTpoMoneda = 'USD', FETOTTpoCambio = 40", SinReceptor)]
      [InlineData(101, "FETOTTpoMoneda = 'XXX'", "A-110-FETOTTpoMoneda - Moneda inválida.")]
      [InlineData(101, "FETOTMntPagar = 999", "A-130-FETOTMntPagar - Dato inválido. C130=C124+C125+C129")]
      public void ValidaDatos( short tipoCfe, string cambios, string mensaje )
      {
         using var db = new TestDb();
         db.Invoice(1, tipoCfe);
         if ( cambios != "" )
            db.Exec("UPDATE FEFactura SET " + cambios);
         new prcvalidadatos(new GxContext()).execute(1, TestDb.Alta, 1, out string texto, out bool error);
         Assert.Equal((mensaje, mensaje != ""), (texto, error));
      }

      /// <summary>
      /// The schema requires one int child N in urn:t. A non-numeric N and a missing N must each
      /// give an error whose message starts with "ERROR: ".
      /// </summary>
      [Theory]
      [InlineData("<A xmlns='urn:t'><N>7</N></A>", false)]
      [InlineData("<A xmlns='urn:t'><N>siete</N></A>", true)]
      [InlineData("<A xmlns='urn:t'/>", true)]
      public void VerificaElEsquema( string xml, bool invalido )
      {
         string xsd = Path.Combine(Path.GetTempPath(), "checks-tests.xsd");
         File.WriteAllText(xsd, "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='urn:t' elementFormDefault='qualified'>" +
                                "<xs:element name='A'><xs:complexType><xs:sequence><xs:element name='N' type='xs:int'/></xs:sequence></xs:complexType></xs:element></xs:schema>");
         new verificarelesquema(new GxContext()).execute(xsd, "urn:t", xml, out string mensaje, out bool error);
         Assert.Equal(invalido, error);
         Assert.Equal(invalido, mensaje.StartsWith("ERROR: "));
      }
   }
}
