// Stands in for the CryptoUtils external object: finds certificates and signs XML with XML-DSig.
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using GeneXus.Application;
using GeneXus.Procedure;

namespace GeneXus.Programs
{
   public class SdtCryptoUtils
   {
      private readonly IGxContext context;

      public SdtCryptoUtils( IGxContext context )
      {
         this.context = context;
      }

      public bool gxTpr_Includebase64cert { get; set; }

      /* LocalMachine\My can't be opened outside Windows: there the certificate is looked for in CurrentUser\My. */
      public X509Certificate2 findcertificate1( string subjectName, string storeName, string storeLocation, bool validOnly )
      {
         StoreLocation location = Enum.Parse<StoreLocation>(storeLocation, true);
         if ( location == StoreLocation.LocalMachine && ! OperatingSystem.IsWindows() )
            location = StoreLocation.CurrentUser;
         using X509Store store = new X509Store(storeName, location);
         store.Open(OpenFlags.ReadOnly);
         X509Certificate2Collection found = store.Certificates.Find(X509FindType.FindBySubjectName, subjectName, validOnly);
         if ( found.Count == 0 )
            throw new InvalidOperationException("Certificate not found: " + subjectName + " in " + storeLocation + "\\" + storeName);
         return found[0];
      }

      /* An enveloped signature of the whole document, appended to the first element of that name; the last flag is unused. */
      public string signxml1( string xml, string elementName, X509Certificate2 certificate, bool flag )
      {
         XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
         doc.LoadXml(xml);
         SignedXml signedXml = new SignedXml(doc) { SigningKey = certificate.GetRSAPrivateKey() };
         Reference reference = new Reference("");
         reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
         signedXml.AddReference(reference);
         if ( gxTpr_Includebase64cert )
         {
            signedXml.KeyInfo = new KeyInfo();
            signedXml.KeyInfo.AddClause(new KeyInfoX509Data(certificate));
         }
         signedXml.ComputeSignature();
         doc.GetElementsByTagName(elementName)[0].AppendChild(doc.ImportNode(signedXml.GetXml(), true));
         return doc.OuterXml;
      }

      public SdtXMLKeyInfo keyinfo( object certificate )
      {
         return new SdtXMLKeyInfo(context) { gxTpr_X509certificate = Convert.ToBase64String(((X509Certificate2)certificate).RawData) };
      }
   }
}
