// Stands in for the GeneXus runtime: the context that procedures share.
using System;
using System.Collections.Generic;
using System.IO;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Resources;

namespace GeneXus.Application
{
   public class GxContext : IGxContext
   {
      private readonly Dictionary<string, GxDataStore> dataStores = new Dictionary<string, GxDataStore>();

      public short Gx_err { get; set; }

      public LocalUtil localUtil { get; } = new LocalUtil();

      public string GetMessage( string id, string defaultText ) => Messages.Get(id, defaultText);

      public string GetPhysicalPath( ) => Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar;

      public IGxDataStore GetDataStore( string name )
      {
         if ( ! dataStores.TryGetValue(name, out GxDataStore store) )
         {
            // Every name gets the same connection string, from GX_DEFAULT_DB or a fixed SQLite
            // file; GeneXus takes each data store's connection from the application's
            // configuration.
            store = new GxDataStore(Environment.GetEnvironmentVariable("GX_DEFAULT_DB") ?? "Data Source=efactura.db");
            dataStores[name] = store;
         }
         return store;
      }

      public void SetSubmitInitialConfig( IGxContext context )
      {
      }

      public void SetDefaultTheme( string theme )
      {
      }

      /* Each statement commits on its own: committing only closes what is open. */
      public void CommitDataStores( string name ) => CloseConnections();

      public void CloseConnections( )
      {
         foreach ( GxDataStore store in dataStores.Values )
            store.Close();
      }
   }

   public class LocalUtil
   {
      public DateTime YMDToD( int year, int month, int day )
      {
         try
         {
            return new DateTime(year, month, day);
         }
         catch ( ArgumentOutOfRangeException )
         {
            return DateTime.MinValue;
         }
      }

      /* The date as dd/mm/yyyy with the given separator. */
      public string DToC( DateTime date, int format, string separator ) => date.ToString("dd'" + separator + "'MM'" + separator + "'yyyy");
   }
}
