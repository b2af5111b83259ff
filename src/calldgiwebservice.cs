/*
 * Posts an xmlData payload to a DGI SOAP endpoint and returns the xmlData text of the reply.
 * execute stores the inputs and a fresh result, then executePrivate reads the URL from the URL_DGI
 * parameter. For https it also sets up the client and server certificates. It then wraps the
 * payload in an envelope, sends it and extracts the answer. An HTTP error status, a SOAP Fault or
 * an unparseable body each end in an exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class calldgiwebservice : GXProcedure
   {
      public calldgiwebservice( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( short aP0_operation ,
                           SdtWS_eFacturaData aP1_data ,
                           string aP2_CertName ,
                           string aP3_CNCertName ,
                           out SdtWS_eFacturaData aP4_result )
      {
         this.AV8operation = aP0_operation;
         this.AV9data = aP1_data;
         this.AV10CertName = aP2_CertName;
         this.AV11CNCertName = aP3_CNCertName;
         this.AV12result = new SdtWS_eFacturaData(context) ;
         initialize();
         executePrivate();
         aP4_result=this.AV12result;
      }

      void executePrivate( )
      {
         // Operation 1 is the only one accepted; any other value throws before the parameter
         // lookup or any network call.
         if ( AV8operation != 1 )
         {
            throw new NotSupportedException( "Operación " + AV8operation + " no soportada");
         }
         // Used in both the body element name and the SOAPAction header, so the two always name
         // the same method.
         AV13Metodo = "EFACRECEPCIONSOBRE";
         GXt_char1 = "";
         new prcgetparm(context ).execute(  "URL_DGI", out  GXt_char1) ;
         AV14URL = StringUtil.Trim( GXt_char1);
         AV15Handler = new HttpClientHandler();
         // Only for an https URL does the handler present the certificate found for AV10CertName
         // in the LocalMachine "My" store. It then accepts the server only if no policy error
         // other than a name mismatch remains and the certificate's simple name equals
         // AV11CNCertName.
         if ( AV14URL.StartsWith("https:", StringComparison.OrdinalIgnoreCase) )
         {
            AV15Handler.ClientCertificates.Add( new SdtCryptoUtils(context).findcertificate1( AV10CertName, "My", "LocalMachine", false));
            /* DGI's certificate is told by its CN, not by the host name of the URL. */
            AV15Handler.ServerCertificateCustomValidationCallback = (msg, cert, chain, errors) => ( errors & ~SslPolicyErrors.RemoteCertificateNameMismatch ) == SslPolicyErrors.None && cert.GetNameInfo( X509NameType.SimpleName, false) == AV11CNCertName;
         }
         // Builds Envelope/Body/WS_eFactura.EFACRECEPCIONSOBRE/Datain/xmlData. The payload is
         // added as text, so XElement escapes any markup in it instead of nesting it.
         AV16Envelope = new XElement( soapNs + "Envelope", new XAttribute( XNamespace.Xmlns + "soap", soapNs), new XElement( soapNs + "Body", new XElement( dgiNs + ("WS_eFactura." + AV13Metodo), new XElement( dgiNs + "Datain", new XElement( dgiNs + "xmlData", AV9data.gxTpr_Xmldata))))).ToString( SaveOptions.DisableFormatting);
         using ( HttpClient client = new HttpClient( AV15Handler) )
         {
            HttpRequestMessage request = new HttpRequestMessage( HttpMethod.Post, AV14URL);
            request.Content = new StringContent( AV16Envelope, Encoding.UTF8, "text/xml");
            request.Headers.Add( "SOAPAction", "\"http://dgi.gub.uyaction/AWS_EFACTURA." + AV13Metodo + "\"");
            HttpResponseMessage response = client.Send( request);
            // Read before the status check so the error message can include the body.
            AV17Respuesta = new StreamReader( response.Content.ReadAsStream()).ReadToEnd();
            if ( ! response.IsSuccessStatusCode )
            {
               throw new HttpRequestException( "DGI respondió " + (int)response.StatusCode + " " + response.ReasonPhrase + ": " + AV17Respuesta);
            }
         }
         AV18Doc = XDocument.Parse( AV17Respuesta);
         if ( AV18Doc.Descendants( soapNs + "Fault").Any() )
         {
            throw new InvalidOperationException( "DGI respondió un SOAP Fault: " + AV17Respuesta);
         }
         // First throws if the reply has no xmlData element; Value returns its text with entities
         // resolved.
         AV12result.gxTpr_Xmldata = AV18Doc.Descendants( dgiNs + "xmlData").First().Value;
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         AV13Metodo = "";
         AV14URL = "";
         GXt_char1 = "";
         AV16Envelope = "";
         AV17Respuesta = "";
      }

      private static readonly XNamespace soapNs = "http://schemas.xmlsoap.org/soap/envelope/" ;
      private static readonly XNamespace dgiNs = "http://dgi.gub.uy" ;
      private short AV8operation ;
      private String AV10CertName ;
      private String AV11CNCertName ;
      private String AV13Metodo ;
      private String AV14URL ;
      private String GXt_char1 ;
      private String AV16Envelope ;
      private String AV17Respuesta ;
      private HttpClientHandler AV15Handler ;
      private XDocument AV18Doc ;
      private SdtWS_eFacturaData AV9data ;
      private SdtWS_eFacturaData AV12result ;
   }

}
