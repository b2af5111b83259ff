/*
 * Creates an empty CFE structure, hands the header reached through its Etck member to
 * facturabdacfexml together with the company, registration date and header id, and returns the
 * structure through the out parameter. The call order in execute matters: initialize creates the
 * structure that executePrivate walks into.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
   public class facturabdaetckxml : GXProcedure
   {
      public facturabdaetckxml( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( long aP0_EmpresaId ,
                           DateTime aP1_FEFechaAlta ,
                           long aP2_FECabId ,
                           out Sdtcfe_dgi_gub_uyCFEDefType aP3_cfe_dgi_gub_uyCFEDefType )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9FEFechaAlta = aP1_FEFechaAlta;
         this.AV10FECabId = aP2_FECabId;
         initialize();
         executePrivate();
         aP3_cfe_dgi_gub_uyCFEDefType=this.AV11cfe_dgi_gub_uyCFEDefType;
      }

      void executePrivate( )
      {
         // Only the Etck branch is touched. Since its header belongs to the returned structure,
         // whatever facturabdacfexml writes there reaches the caller.
         new facturabdacfexml(context ).execute(  AV8EmpresaId,  AV9FEFechaAlta,  AV10FECabId,  AV11cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Encabezado) ;
         cleanup();
      }

      public void cleanup( )
      {
         if ( IsMain )
         {
            context.CloseConnections();
         }
         // IsMain is false here, so open connections are left for the caller.
         exitApplication();
      }

      public override void initialize( )
      {
         AV11cfe_dgi_gub_uyCFEDefType = new Sdtcfe_dgi_gub_uyCFEDefType(context);
      }

      private long AV8EmpresaId ;
      private long AV10FECabId ;
      private DateTime AV9FEFechaAlta ;
      private Sdtcfe_dgi_gub_uyCFEDefType AV11cfe_dgi_gub_uyCFEDefType ;
   }

}
