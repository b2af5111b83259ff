/*
 * Firmar creates and signs e-Facturas through procesarcfe. Each test then runs prcgenerarsobre or
 * prcgenerarsobreee and reads the stored envelope XML with namespace-aware lookups. It also reads
 * each invoice's state, envelope id and order number, which Facturas flattens into one string in
 * FECabId order so a whole outcome is compared at once. The scenarios cover packing every FS CFE
 * or a single one, the split after 250 CFEs, a missing certificate, and one company-to-company
 * envelope per receiver.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using GeneXus.Programs;
using Xunit;

namespace EFactura.Tests
{
   /* prcgenerarsobre and prcgenerarsobreee: the signed CFEs (FS) of the company packed in envelopes for the DGI and for the receiving companies. */
   public class SobreTests
   {
      private const string Ns = "http://cfe.dgi.gub.uy";
      private const string OtroReceptor = "214844360018";

      public SobreTests( ) => TestCert.Ensure();

      /* As the program does: a pending e-Factura signed by procesarcfe. */
      private static void Firmar( TestDb db, long cabId, string receptor = TestDb.RucReceptor, string adenda = null )
      {
         // The receiver and adenda are set before signing. A null adenda is stored as NULL through
         // the DBNull mapping in TestDb.
         db.Invoice(cabId, 111);
         db.Exec("UPDATE FEFactura SET FERECDocRecep = @p0, FEAdenda = @p1 WHERE FECabId = @p2", receptor, adenda, cabId);
         Assert.Equal("FS", new procesarcfe().executeUdp(1, TestDb.Alta, cabId));
      }

      private static XmlDocument Xml( object xml )
      {
         var doc = new XmlDocument();
         doc.LoadXml((string)xml);
         return doc;
      }

      /// <summary>
      /// Takes the first element with that local name in the CFE namespace; if there is none,
      /// reading InnerText fails.
      /// </summary>
      private static string Tag( XmlDocument doc, string name ) => doc.GetElementsByTagName(name, Ns)[0].InnerText;

      /// <summary>
      /// Gives the state alone when the envelope id is NULL, because joining text with NULL yields
      /// NULL and IFNULL then adds nothing. Otherwise it gives state,envelope,order. Entries are
      /// joined by spaces, for example "FS PS,1,1".
      /// </summary>
      private static object Facturas( TestDb db, string estado, string sobre, string orden ) =>
         db.Scalar($"SELECT GROUP_CONCAT(s, ' ') FROM (SELECT {estado} || IFNULL(',' || {sobre} || ',' || {orden}, '') AS s FROM FEFactura ORDER BY FECabId)");

      [Theory]
      [InlineData(0, "PS,1,1 PS,1,2")]
      [InlineData(2, "FS PS,1,1")]
      public void TheFsCfesOrTheGivenOneArePackedInAnEnvioCfeAndSetPsInOrder( long cabId, string facturas )
      {
         using var db = new TestDb();
         Firmar(db, 1);
         Firmar(db, 2);

         new prcgenerarsobre().execute(1, cabId == 0 ? DateTime.MinValue : TestDb.Alta, cabId, out long sobreId);

         Assert.Equal(1L, sobreId);
         string sobre = (string)db.Scalar("SELECT SobreXMLGenerado FROM Sobre WHERE SobreId = 1");
         XmlDocument xml = Xml(sobre);
         Assert.Equal("EnvioCFE", xml.DocumentElement.LocalName);
         Assert.Equal(Ns, xml.DocumentElement.NamespaceURI);
         Assert.Equal("1.0", xml.DocumentElement.GetAttribute("version"));
         Assert.Equal("1.0", ((XmlElement)xml.GetElementsByTagName("Caratula", Ns)[0]).GetAttribute("version"));
         Assert.Equal("214844360018", Tag(xml, "RutReceptor"));
         Assert.Equal(TestDb.Ruc.ToString(), Tag(xml, "RUCEmisor"));
         Assert.Equal("1", Tag(xml, "Idemisor"));
         // The Base64 certificate in the envelope must decode to one whose subject is
         // CN=efactura-test.
         Assert.Equal("CN=" + TestDb.CertName, X509CertificateLoader.LoadCertificate(Convert.FromBase64String(Tag(xml, "X509Certificate"))).Subject);
         int cantidad = cabId == 0 ? 2 : 1;
         Assert.Equal(cantidad.ToString(), Tag(xml, "CantCFE"));
         Assert.Equal(cantidad, xml.GetElementsByTagName("CFE", Ns).Count);
         // The signed CFE stored for invoice 2 must appear unchanged inside the envelope text.
         Assert.Contains((string)db.Scalar("SELECT FEXMLFirmadoSinSobre FROM FEFactura WHERE FECabId = 2"), sobre);
         Assert.Equal(facturas, Facturas(db, "FECabEstadoFactura", "SobreId", "FENroOrdId"));
      }

      [Fact]
      public void The251stCfeGoesToASecondSobre( )
      {
         using var db = new TestDb();
         Firmar(db, 1);
         // The signed invoice is copied 250 times through a temp table, changing only FECabId,
         // which gives 251 identical FS CFEs without signing each one.
         db.Exec("CREATE TEMP TABLE copia AS SELECT * FROM FEFactura");
         for ( long cabId = 2; cabId <= 251; cabId++ )
            db.Exec("UPDATE copia SET FECabId = @p0; INSERT INTO FEFactura SELECT * FROM copia", cabId);

         new prcgenerarsobre().execute(1, DateTime.MinValue, 0, out long sobreId);

         // The first envelope must hold 250 CFEs and the second the one left over. That last CFE's
         // order number starts again at 1 in Sobre 2.
         Assert.Equal("250 1", db.Scalar("SELECT GROUP_CONCAT(c, ' ') FROM (SELECT COUNT(*) AS c FROM FEFactura GROUP BY SobreId ORDER BY SobreId)"));
         Assert.Equal("1", Tag(Xml(db.Scalar("SELECT SobreXMLGenerado FROM Sobre WHERE SobreId = 2")), "CantCFE"));
         Assert.Equal("PS,2,1", db.Scalar("SELECT FECabEstadoFactura || ',' || SobreId || ',' || FENroOrdId FROM FEFactura WHERE FECabId = 251"));
      }

      [Fact]
      public void WithoutTheCompanysCertificateNoSobreIsMadeAndTheCfesKeepTheError( )
      {
         using var db = new TestDb();
         Firmar(db, 1);
         // This certificate name is not the test certificate, so packing must stop: sobreId stays
         // 0, no Sobre row is written, the invoice stays FS with no envelope, and FEError names
         // the certificate.
         db.Exec("UPDATE Empresa SET EmpresaCertName = 'efactura-sin-certificado'");

         new prcgenerarsobre().execute(1, DateTime.MinValue, 0, out long sobreId);

         Assert.Equal(0L, sobreId);
         Assert.Equal(0L, db.Scalar("SELECT COUNT(*) FROM Sobre"));
         Assert.Equal("FS", Facturas(db, "FECabEstadoFactura", "SobreId", "FENroOrdId"));
         Assert.Contains("efactura-sin-certificado", (string)db.Scalar("SELECT FEError FROM FEFactura"));
      }

      [Fact]
      public void EachReceiverGetsItsSobreEeWithItsRutAndTheCfesWithTheirAdenda( )
      {
         using var db = new TestDb();
         // Invoices 1 and 3 share RucReceptor and invoice 2 has another receiver. The expected
         // rows give RucReceptor envelope 1 with two CFE_Adenda entries, and give the other
         // receiver envelope 2. Order numbers inside an envelope follow FECabId, so invoices 1 and
         // 3 get 1 and 2.
         Firmar(db, 1, adenda: "Pedido 17");
         Firmar(db, 2, OtroReceptor);
         Firmar(db, 3);

         new prcgenerarsobreee().execute(1, DateTime.MinValue, 0, out long _);

         Assert.Equal("1," + TestDb.RucReceptor + " 2," + OtroReceptor,
                      db.Scalar("SELECT GROUP_CONCAT(s, ' ') FROM (SELECT SobreEEId || ',' || SobreEERUTReceptor AS s FROM SobreEE ORDER BY SobreEEId)"));
         XmlDocument primero = Xml(db.Scalar("SELECT SobreEEXMLGenerado FROM SobreEE WHERE SobreEEId = 1"));
         Assert.Equal("EnvioCFE_entreEmpresas", primero.DocumentElement.LocalName);
         Assert.Equal(TestDb.RucReceptor, Tag(primero, "RutReceptor"));
         Assert.Equal("2", Tag(primero, "CantCFE"));
         Assert.Equal(2, primero.GetElementsByTagName("CFE_Adenda", Ns).Count);
         Assert.Equal("Pedido 17", Tag(primero, "Adenda"));
         XmlDocument segundo = Xml(db.Scalar("SELECT SobreEEXMLGenerado FROM SobreEE WHERE SobreEEId = 2"));
         Assert.Equal(OtroReceptor, Tag(segundo, "RutReceptor"));
         Assert.Equal("1", Tag(segundo, "CantCFE"));
         Assert.Equal("PS,1,1 PS,2,1 PS,1,2", Facturas(db, "FEEstadoEntreEmpresas", "SobreEEId", "FENroOrdIdEE"));
      }
   }
}
