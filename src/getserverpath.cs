/*
 * Returns the application's physical path from the context through the by-ref Path argument. The
 * program-name argument is passed through unchanged, and the Path value the caller passes in is
 * ignored.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class getserverpath : GXProcedure
   {
      public getserverpath( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( ref string aP0_Pgmname ,
                           ref string aP1_Path )
      {
         this.AV8Pgmname = aP0_Pgmname;
         this.AV9Path = aP1_Path;
         initialize();
         executePrivate();
         aP0_Pgmname=this.AV8Pgmname;
         aP1_Path=this.AV9Path;
      }

      void executePrivate( )
      {
         // This overwrites whatever the caller put in Path. AV8Pgmname is never read, so it comes
         // back exactly as it came in.
         AV9Path = context.GetPhysicalPath( );
         cleanup();
      }

      public void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private string AV8Pgmname ;
      private string AV9Path ;
   }

}
