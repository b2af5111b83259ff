/*
 * Makes sure the current user's personal store holds a certificate for the given subject,
 * generating a self-signed RSA one and trusting it when no match is found.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace EFactura.Example
{
   /* The company's signing certificate: made self-signed in CurrentUser\My, and trusted in CurrentUser\Root, when it is not there. */
   public static class Certificado
   {
      public static void Asegurar( string subjectName )
      {
         using var my = new X509Store(StoreName.My, StoreLocation.CurrentUser);
         my.Open(OpenFlags.ReadWrite);
         // FindBySubjectName matches any part of the subject, and validOnly false lets expired or
         // untrusted matches count, so such a match also skips creation and trusting.
         if ( my.Certificates.Find(X509FindType.FindBySubjectName, subjectName, false).Count > 0 )
            return;
         using RSA key = RSA.Create(2048);
         var request = new CertificateRequest("CN=" + subjectName, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
         using X509Certificate2 made = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(5));
         // Re-importing through PKCS#12 with PersistKeySet keeps the private key with the stored
         // certificate, so the key outlives this process.
         my.Add(X509CertificateLoader.LoadPkcs12(made.Export(X509ContentType.Pkcs12), null, X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.Exportable));
         using var root = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
         root.Open(OpenFlags.ReadWrite);
         // Only the public certificate (RawData) goes to Root.
         root.Add(X509CertificateLoader.LoadCertificate(made.RawData));
      }
   }
}
