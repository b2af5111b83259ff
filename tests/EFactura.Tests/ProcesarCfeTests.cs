/*
 * Each test seeds one invoice, may adjust the CAES or invoice rows, runs procesarcfe for company 1
 * at Alta, and checks the returned state and the columns it filled. The main case verifies the
 * stored signature with SignedXml, the CAE number, the hash, the QR link and the BMP image. The
 * other cases cover results that are only signed and three ways of ending in error.
 */
using System;
using System.IO;
using System.Security.Cryptography.Xml;
using System.Xml;
using GeneXus.Programs;
using Xunit;

namespace EFactura.Tests
{
   /* procesarcfe: a pending invoice checked, built, numbered from its CAE range, signed, checked against CFEDGI.xsd and stored. */
   public class ProcesarCfeTests
   {
      public ProcesarCfeTests( ) => TestCert.Ensure();

      /// <summary>
      /// Returns a state code, which the tests compare with AE, FS or ER.
      /// </summary>
      private static string Procesar( long cabId ) => new procesarcfe().executeUdp(1, TestDb.Alta, cabId);

      private static object Column( TestDb db, string column ) => db.Scalar("SELECT " + column + " FROM FEFactura");

      [Fact]
      public void ETicketBelowUiLimitIsNumberedSignedAndReadyForTheSummary( )
      {
         using var db = new TestDb();
         // With the last used number at 7, the invoice must get 8 and CAEUAS must advance to 8.
         db.Exec("UPDATE CAES SET CAEUAS = 7 WHERE CAETCFE = 101");
         db.Invoice(1, 101);

         Assert.Equal("AE", Procesar(1));
         Assert.Equal(1L, Column(db, "FECabAptaResumen"));
         Assert.Equal(8L, Column(db, "FEIDDocNro"));
         Assert.Equal(8L, db.Scalar("SELECT CAEUAS FROM CAES WHERE CAETCFE = 101"));
         // PreserveWhitespace keeps the text exactly as it was signed; reformatting would change
         // the digest input and CheckSignature would fail.
         var xml = new XmlDocument { PreserveWhitespace = true };
         xml.LoadXml((string)Column(db, "FEXMLFirmadoSinSobre"));
         var signedXml = new SignedXml(xml);
         signedXml.LoadXml((XmlElement)xml.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
         Assert.True(signedXml.CheckSignature());
         Assert.Equal("8", xml.GetElementsByTagName("Nro")[0].InnerText);
         Assert.Empty(xml.GetElementsByTagName("Receptor"));
         // FEHash must be a prefix of the DigestValue. The QR link joins the RUC, type, series,
         // number, total with two decimals, today's date as dd/MM/yyyy, and the hash with + and /
         // percent-encoded, as in ...,101,A,8,1000.00,...
         string hash = (string)Column(db, "FEHash");
         Assert.StartsWith(hash, xml.GetElementsByTagName("DigestValue", SignedXml.XmlDsigNamespaceUrl)[0].InnerText);
         Assert.Equal("https://www.efactura.dgi.gub.uy/consultaQR/cfe?" + TestDb.Ruc + ",101,A,8,1000.00," + DateTime.Today.ToString("dd'/'MM'/'yyyy") + "," + hash.Replace("+", "%2B").Replace("/", "%2F"),
                      Column(db, "FEQRLink"));
         // The path is stored with backslashes and converted for the host. The first two bytes,
         // BM, mark a BMP file, and the file is deleted once checked.
         string image = ((string)Column(db, "FEQRImage")).Replace('\\', Path.DirectorySeparatorChar);
         Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(image), 0, 2));
         File.Delete(image);
         Assert.Equal(TestDb.Ruc + "-8-A101", Column(db, "FEQRImageName"));
         Assert.Equal("bmp", Column(db, "FEQRImageType"));
      }

      /// <summary>
      /// An e-Factura of 1000 and an e-Ticket of 40000 (over the 30000-peso limit) are both given
      /// an RUC receiver. Both must come back FS and not fit for the summary, only the e-Ticket is
      /// flagged as over the limit, and the receiver must appear in a Receptor element.
      /// </summary>
      [Theory]
      [InlineData(111, 1000, 0)]
      [InlineData(101, 40000, 1)]
      public void EFacturaAndIdentifiedETicketOverTheUiLimitAreSignedOnly( short tipoCfe, decimal total, long superaTope )
      {
         using var db = new TestDb();
         db.Invoice(1, tipoCfe, total);
         db.Exec("UPDATE FEFactura SET FERECTipoDocRecep = 2, FERECCodPaisRecep = 'UY', FERECDocRecep = @p0", TestDb.RucReceptor);

         Assert.Equal("FS", Procesar(1));
         Assert.Equal(0L, Column(db, "FECabAptaResumen"));
         Assert.Equal(superaTope, Column(db, "FECabSuperaTope"));
         Assert.Equal(1L, Column(db, "FEIDDocNro"));
         string xml = (string)Column(db, "FEXMLFirmadoSinSobre");
         Assert.Contains(tipoCfe == 111 ? "<eFact>" : "<eTck>", xml);
         Assert.Contains("<Receptor><TipoDocRecep>2</TipoDocRecep><CodPaisRecep>UY</CodPaisRecep><DocRecep>" + TestDb.RucReceptor + "</DocRecep></Receptor>", xml);
      }

      /// <summary>
      /// Three setups must end in ER: an issuer RUC that differs from the company's, a range whose
      /// last used number equals its upper bound, and a lowercase series that the CFE schema
      /// rejects by naming the element.
      /// </summary>
      [Theory]
      [InlineData("UPDATE FEFactura SET FEEMIRUCEmisor = 210000000018", "No coincide RUC de Factura de entrada con RUC Emisor")]
      [InlineData("UPDATE CAES SET CAEUAS = CAEHNro", "no existe CAE disponible")]
      [InlineData("UPDATE CAES SET CAESerie = 'a'", "no cumple Formato de la DGI : ERROR: Nombre=Serie")]
      public void AWrongRucNoCaeLeftOrACfeOutsideTheSchemaEndInError( string setup, string error )
      {
         using var db = new TestDb();
         db.Invoice(1, 101);
         db.Exec(setup);

         Assert.Equal("ER", Procesar(1));
         Assert.Contains(error, (string)Column(db, "FEError"));
      }
   }
}
