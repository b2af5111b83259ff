/*
 * Runs the send step end to end against a DgiService listening on a free loopback port. Enviar
 * writes that URL to Parametro, signs two e-Facturas through procesarcfe, packs them with
 * prcgenerarsobre and sends them with prcenviarsobre, optionally editing the Sobre between packing
 * and sending. The tests then read back the single Sobre row and the joined invoice states to
 * check acceptance, rejection, and a service that cannot be reached.
 */
using System;
using System.Net;
using System.Net.Sockets;
using DgiWs;
using GeneXus.Application;
using GeneXus.Programs;
using Xunit;

namespace EFactura.Tests
{
   /* prcenviarsobre: a Sobre of two e-Facturas sent to the DGI stand-in at URL_DGI, and DGI's answer (or the failure to get one) recorded. */
   public class EnviarSobreTests
   {
      public EnviarSobreTests( ) => TestCert.Ensure();

      private static string FreeUrl( )
      {
         // Binding port 0 lets the OS pick an unused port. The probe is stopped before returning,
         // so the port can then be taken by the service, or left closed in the unreachable test.
         var probe = new TcpListener(IPAddress.Loopback, 0);
         probe.Start();
         int port = ((IPEndPoint)probe.LocalEndpoint).Port;
         probe.Stop();
         return "http://127.0.0.1:" + port + "/";
      }

      /* As the program does: the pending e-Facturas signed (FS), packed in a Sobre, the Sobre sent. */
      private static long Enviar( TestDb db, string url, string alterSobre = null )
      {
         db.Exec("INSERT INTO Parametro VALUES ('URL_DGI', @p0)", url);
         foreach ( long cabId in new long[] { 1, 2 } )
         {
            db.Invoice(cabId, 111);
            Assert.Equal("FS", new procesarcfe().executeUdp(1, TestDb.Alta, cabId));
         }
         // DateTime.MinValue with cabId 0 asks for every FS invoice of the company rather than a
         // single one. The first Sobre in a fresh database gets id 1.
         new prcgenerarsobre().execute(1, DateTime.MinValue, 0, out long sobreId);
         // The SQL runs after packing and before sending, so it changes only what DGI receives.
         if ( alterSobre != null )
            db.Exec(alterSobre);
         new prcenviarsobre().execute(1, sobreId);
         return sobreId;
      }

      private static object Sobre( TestDb db, string column ) => db.Scalar("SELECT " + column + " FROM Sobre");

      /// <summary>
      /// GROUP_CONCAT joins both invoice states with commas, for example CT,CT.
      /// </summary>
      private static object Estados( TestDb db ) => db.Scalar("SELECT GROUP_CONCAT(FECabEstadoFactura) FROM FEFactura");

      [Fact]
      public void ASobreAcceptedByDgiIsRecordedWithItsQueryTokenAndItsCfesSetCT( )
      {
         using var db = new TestDb();
         using var dgi = new DgiService();
         string url = FreeUrl();
         dgi.Start(url);

         Assert.Equal(1L, Enviar(db, url));

         Assert.Equal("", Sobre(db, "SobreErrorWS"));
         Assert.Equal("AS", Sobre(db, "SobreEstado"));
         Assert.Equal(1L, Sobre(db, "SobreEnviado"));
         Assert.True((long)Sobre(db, "SobreIdReceptor") > 0);
         Assert.Equal(36, ((string)Sobre(db, "SobreConsultaParm")).Length);
         // Only the date part is compared, because the stored time is whenever the service
         // answered.
         Assert.Equal(DateTime.Today, DateTime.Parse((string)Sobre(db, "SobreConsultaFechaHora")).Date);
         Assert.Contains("<Estado>AS</Estado>", (string)Sobre(db, "SobreRespuestaDGI"));
         Assert.Equal("CT,CT", Estados(db));
         Assert.Equal(0L, db.Scalar("SELECT COUNT(*) FROM SobreRechazoDGI"));
      }

      [Fact]
      public void AnOperationOtherThanReceptionIsNotSentAsAReception( )
      {
         using var db = new TestDb();
         using var dgi = new DgiService();
         string url = FreeUrl();
         dgi.Start(url);
         db.Exec("INSERT INTO Parametro VALUES ('URL_DGI', @p0)", url);
         var data = new SdtWS_eFacturaData(new GxContext()) { gxTpr_Xmldata = "<EnvioCFE xmlns=\"http://cfe.dgi.gub.uy\"><Caratula><CantCFE>0</CantCFE></Caratula></EnvioCFE>" };

         // Operation 2 is not the reception call, so the call must throw NotSupportedException
         // instead of sending the data as a reception.
         Assert.Throws<NotSupportedException>(() => new calldgiwebservice(new GxContext()).execute(2, data, "", "", out _));
      }

      [Fact]
      public void ASobreWhoseCantCfeDiffersIsRejectedWithDgisReason( )
      {
         using var db = new TestDb();
         using var dgi = new DgiService();
         string url = FreeUrl();
         dgi.Start(url);

         // Declaring three CFEs while two are enclosed must make DGI reject the Sobre. The
         // expected result is state BS on the Sobre and on both CFEs, plus one rejection row with
         // a one- or two-character motive and a gloss that mentions CantCFE.
         Enviar(db, url, "UPDATE Sobre SET SobreXMLGenerado = REPLACE(SobreXMLGenerado, '<CantCFE>2</CantCFE>', '<CantCFE>3</CantCFE>')");

         Assert.Equal("BS", Sobre(db, "SobreEstado"));
         Assert.Equal(1L, Sobre(db, "SobreEnviado"));
         Assert.Equal("BS,BS", Estados(db));
         Assert.Equal(1L, db.Scalar("SELECT COUNT(*) FROM SobreRechazoDGI WHERE EmpresaId = 1 AND SobreId = 1 AND LENGTH(SobreMotivo) BETWEEN 1 AND 2"));
         Assert.Contains("CantCFE", (string)db.Scalar("SELECT SobreGlosa FROM SobreRechazoDGI"));
      }

      [Fact]
      public void WhenDgiCannotBeReachedTheErrorIsKeptAndTheSobreStaysUnsent( )
      {
         using var db = new TestDb();

         // Nothing listens on the chosen port, so the HTTP call fails. The error text keeps the
         // request XML and the exception name, SobreEnviado stays 0, and the CFEs keep the PS
         // state set when they were packed.
         Enviar(db, FreeUrl());

         Assert.StartsWith("Respuesta invocar WS : <EnvioCFE", (string)Sobre(db, "SobreErrorWS"));
         Assert.Contains("HttpRequestException", (string)Sobre(db, "SobreErrorWS"));
         Assert.Equal(0L, Sobre(db, "SobreEnviado"));
         Assert.Equal("", Sobre(db, "SobreEstado"));
         Assert.Equal("PS,PS", Estados(db));
      }
   }
}
