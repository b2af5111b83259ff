// Stands in for the GeneXus runtime: the base of every procedure and its context.
using GeneXus.Application;
using GeneXus.Data.NTier;

namespace GeneXus.Procedure
{
   public interface IGxContext
   {
      short Gx_err { get; set; }
      LocalUtil localUtil { get; }
      string GetMessage( string id, string defaultText );
      string GetPhysicalPath( );
      IGxDataStore GetDataStore( string name );
      void SetSubmitInitialConfig( IGxContext context );
      void SetDefaultTheme( string theme );
      void CommitDataStores( string name );
      void CloseConnections( );
   }

   public abstract class GXProcedure
   {
      protected IGxContext context;
      protected bool IsMain;

      public virtual void initialize( )
      {
      }

      /* A procedure runs inside the caller's process: there is no application to end. */
      protected void exitApplication( )
      {
      }
   }
}
