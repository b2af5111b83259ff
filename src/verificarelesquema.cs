/*
 * Validates an XML string against a schema file and namespace and reports an error flag with a
 * message. executePrivate registers the schema on a GXXMLReader, opens the string, and reads node
 * by node until the end of input or until an error is flagged. S1114 checks the reader's error
 * code after each step, and S1224 does one read followed by that check. The message gives the node
 * name, error code, description, line and position.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Utils;
using GeneXus.Procedure;
using GeneXus.Resources;
namespace GeneXus.Programs {
   public class verificarelesquema : GXProcedure
   {
      /// <summary>
      /// Standalone use: creates its own context, and IsMain true makes cleanup close the
      /// connections.
      /// </summary>
      public verificarelesquema( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Classic");
      }

      /// <summary>
      /// Shares the caller's context; IsMain false leaves its connections open in cleanup.
      /// </summary>
      public verificarelesquema( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// The outputs start as no error and an empty message. initialize must run first because it
      /// creates the reader.
      /// </summary>
      public void execute( string aP0_ArchivoDelEsquema ,
                           string aP1_NameSpace ,
                           string aP2_xml ,
                           out string aP3_MsgError ,
                           out bool aP4_error )
      {
         this.AV8ArchivoDelEsquema = aP0_ArchivoDelEsquema;
         this.AV11NameSpace = aP1_NameSpace;
         this.AV12xml = aP2_xml;
         this.AV10MsgError = "" ;
         this.AV9error = false ;
         initialize();
         executePrivate();
         aP3_MsgError=this.AV10MsgError;
         aP4_error=this.AV9error;
      }

      /// <summary>
      /// Returns the error flag instead of an out parameter and also keeps it in the aP4_error
      /// field.
      /// </summary>
      public bool executeUdp( string aP0_ArchivoDelEsquema ,
                              string aP1_NameSpace ,
                              string aP2_xml ,
                              out string aP3_MsgError )
      {
         this.AV8ArchivoDelEsquema = aP0_ArchivoDelEsquema;
         this.AV11NameSpace = aP1_NameSpace;
         this.AV12xml = aP2_xml;
         this.AV10MsgError = "" ;
         this.AV9error = false ;
         initialize();
         executePrivate();
         aP3_MsgError=this.AV10MsgError;
         aP4_error=this.AV9error;
         return AV9error ;
      }

      /// <summary>
      /// Runs the validation on a thread-pool thread with a new instance. The out values below come
      /// from this instance's fields, not from the queued run.
      /// </summary>
      public void executeSubmit( string aP0_ArchivoDelEsquema ,
                                 string aP1_NameSpace ,
                                 string aP2_xml ,
                                 out string aP3_MsgError ,
                                 out bool aP4_error )
      {
         verificarelesquema objverificarelesquema;
         objverificarelesquema = new verificarelesquema();
         objverificarelesquema.AV8ArchivoDelEsquema = aP0_ArchivoDelEsquema;
         objverificarelesquema.AV11NameSpace = aP1_NameSpace;
         objverificarelesquema.AV12xml = aP2_xml;
         objverificarelesquema.AV10MsgError = "" ;
         objverificarelesquema.AV9error = false ;
         objverificarelesquema.context.SetSubmitInitialConfig(context);
         objverificarelesquema.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(executePrivateCatch,objverificarelesquema);
         aP3_MsgError=this.AV10MsgError;
         aP4_error=this.AV9error;
      }

      /// <summary>
      /// Logs any exception from the queued run under "Design", then rethrows it.
      /// </summary>
      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((verificarelesquema)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         AV9error = false;
         // The schema and the validation type are set before OpenFromString opens the text.
         AV13xmlreader.AddSchema(AV8ArchivoDelEsquema, AV11NameSpace);
         AV13xmlreader.ValidationType = 3;
         AV13xmlreader.OpenFromString(AV12xml);
         S1114 ();
         if ( returnInSub )
         {
            cleanup();
            return;
         }
         // The first read runs even when the open check has set the error flag, and its check
         // replaces the message if the reader still reports an error.
         S1224 ();
         if ( returnInSub )
         {
            cleanup();
            return;
         }
         // Reads until the end of input or until a check sets the error flag. The flag is never
         // reset in the loop.
         while ( ! AV13xmlreader.EOF && ! AV9error )
         {
            S1224 ();
            if ( returnInSub )
            {
               cleanup();
               return;
            }
         }
         AV13xmlreader.Close();
         cleanup();
      }

      /// <summary>
      /// Formats the code with two decimals and the line and position as whole numbers, ending with
      /// a newline. On success it keeps the trimmed value of the current node.
      /// </summary>
      protected void S1114( )
      {
         if ( AV13xmlreader.ErrCode != 0 )
         {
            AV9error = true;
            AV10MsgError = "ERROR: Nombre=" + AV13xmlreader.Name + " Cód. error: " + StringUtil.Str( (decimal)(AV13xmlreader.ErrCode), 10, 2) + " Descripción: " + AV13xmlreader.ErrDescription + " Linea: " + StringUtil.Str( (decimal)(AV13xmlreader.ErrLineNumber), 10, 0) + " Ubicación:" + StringUtil.Str( (decimal)(AV13xmlreader.ErrLinePos), 10, 0) + StringUtil.NewLine( );
         }
         else
         {
            AV14valor = StringUtil.Trim( AV13xmlreader.Value);
         }
      }

      protected void S1224( )
      {
         AV13xmlreader.Read();
         S1114 ();
         if (returnInSub) return;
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

      /// <summary>
      /// Creates a new reader for each call, built with the context's physical path.
      /// </summary>
      public override void initialize( )
      {
         AV13xmlreader = new GeneXus.XML.GXXMLReader(context.GetPhysicalPath());
         AV14valor = "";
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private bool AV9error ;
      private bool returnInSub ;
      private String AV12xml ;
      private String AV8ArchivoDelEsquema ;
      private String AV11NameSpace ;
      private String AV10MsgError ;
      private String AV14valor ;
      private String aP3_MsgError ;
      private bool aP4_error ;
      private GeneXus.XML.GXXMLReader AV13xmlreader ;
   }

}
