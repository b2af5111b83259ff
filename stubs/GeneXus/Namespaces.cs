// Stands in for the GeneXus runtime: namespaces that the procedures import and whose types they don't use.
namespace GeneXus.Metadata { internal static class Namespace { } }
namespace GeneXus.Cryptography { internal static class Namespace { } }
namespace GeneXus.Web { internal static class Namespace { } }
namespace GeneXus.Web.Security { internal static class Namespace { } }
namespace GeneXus.Reorg { internal static class Namespace { } }
namespace GeneXus.Data.NTier.ADO { internal static class Namespace { } }

namespace GeneXus.Resources
{
   /* The texts of GeneXus's messages that the procedures ask for. */
   internal static class Messages
   {
      internal static string Get( string id, string defaultText ) => id == "GXM_noupdate" ? "Record already exists" : defaultText;
   }
}
