// Stands in for DGI's e-Factura web service: answers EFACRECEPCIONSOBRE with an ACKSobre made from the envelope received.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace DgiWs
{
   public sealed class DgiService : IDisposable
   {
      private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/", Dgi = "http://dgi.gub.uy", Cfe = "http://cfe.dgi.gub.uy";
      private readonly HttpListener listener = new HttpListener();
      private long lastIdReceptor;

      public void Start( string prefixUrl )
      {
         listener.Prefixes.Add(prefixUrl);
         listener.Start();
         new Thread(Serve) { IsBackground = true }.Start();
      }

      public void Dispose( ) => listener.Close();

      private void Serve( )
      {
         while ( listener.IsListening )
         {
            HttpListenerContext http;
            try { http = listener.GetContext(); }
            catch ( Exception ) when ( !listener.IsListening ) { return; }
            catch ( HttpListenerException ) { continue; }
            int status = 200;
            XElement answer;
            try
            {
               XElement operation = XDocument.Load(http.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
               if ( operation.Name != Dgi + "WS_eFactura.EFACRECEPCIONSOBRE" )
                  throw new InvalidOperationException("Unknown operation " + operation.Name.LocalName);
               string ack = Acknowledge((string)operation.Element(Dgi + "Datain").Element(Dgi + "xmlData")).ToString(SaveOptions.DisableFormatting);
               answer = new XElement(Dgi + "WS_eFactura.EFACRECEPCIONSOBREResponse", new XElement(Dgi + "Dataout", new XElement(Dgi + "xmlData", ack)));
            }
            catch ( Exception e )
            {
               status = 500;
               answer = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", e.Message));
            }
            byte[] body = Encoding.UTF8.GetBytes(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", answer)).ToString(SaveOptions.DisableFormatting));
            http.Response.StatusCode = status;
            http.Response.ContentType = "text/xml; charset=utf-8";
            http.Response.OutputStream.Write(body);
            http.Response.Close();
         }
      }

      /* AS when the envelope is an EnvioCFE whose Caratula counts the CFEs it holds; else BS with the reasons. */
      private XElement Acknowledge( string xmlData )
      {
         XElement rejection;
         try
         {
            XElement envio = XDocument.Parse(xmlData).Root;
            // Only the root name and the CantCFE count are checked here; DGI's service also
            // validates the envelope against its schemas and checks its signatures, so an envelope
            // this stub acknowledges with AS can still be rejected there.
            rejection = envio.Name != Cfe + "EnvioCFE" ? Reason("S1", "El sobre no es un EnvioCFE")
               : (int?)envio.Element(Cfe + "Caratula")?.Element(Cfe + "CantCFE") != envio.Elements(Cfe + "CFE").Count() ? Reason("S2", "CantCFE de la Caratula no coincide con los CFE del sobre")
               : null;
         }
         catch ( Exception )
         {
            rejection = Reason("S1", "El sobre no es un XML valido");
         }
         string now = DateTimeOffset.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fffffffzzz", CultureInfo.InvariantCulture);
         return new XElement(Cfe + "ACKSobre", new XAttribute("version", "1.0"),
            new XElement(Cfe + "Caratula", new XElement(Cfe + "IDReceptor", Interlocked.Increment(ref lastIdReceptor)), new XElement(Cfe + "Tmst", now)),
            new XElement(Cfe + "Detalle", new XElement(Cfe + "Estado", rejection == null ? "AS" : "BS"), rejection,
               rejection == null ? new XElement(Cfe + "ParamConsulta", new XElement(Cfe + "Token", Guid.NewGuid()), new XElement(Cfe + "Fechahora", now)) : null));
      }

      private static XElement Reason( string motivo, string glosa ) => new XElement(Cfe + "MotivosRechazo", new XElement(Cfe + "Motivo", motivo), new XElement(Cfe + "Glosa", glosa));
   }
}
