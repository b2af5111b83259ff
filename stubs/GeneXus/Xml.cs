// Stands in for the GeneXus runtime: the XML reader, with XSD validation.
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace GeneXus.XML
{
   /* A parse or validation error sets ErrCode and its details and never throws. */
   public class GXXMLReader
   {
      private readonly string basePath;
      private readonly XmlSchemaSet schemas = new XmlSchemaSet();
      private XmlReader reader;
      private bool failed;

      public GXXMLReader( string basePath )
      {
         this.basePath = basePath;
      }

      public int ValidationType { get; set; }
      public int ErrCode { get; private set; }
      public string ErrDescription { get; private set; } = "";
      public int ErrLineNumber { get; private set; }
      public int ErrLinePos { get; private set; }
      public bool EOF => failed || reader == null || reader.EOF;
      public string Name => reader?.Name ?? "";
      public string Value => reader?.Value ?? "";

      public void AddSchema( string file, string nameSpace )
      {
         Catch(( ) => schemas.Add(nameSpace, Path.Combine(basePath, file)));
      }

      public void OpenFromString( string xml )
      {
         var settings = new XmlReaderSettings { IgnoreWhitespace = true };
         if ( ValidationType == 3 )
         {
            settings.ValidationType = System.Xml.ValidationType.Schema;
            settings.Schemas = schemas;
            settings.ValidationEventHandler += ( sender, e ) => Fail(e.Severity == XmlSeverityType.Error ? 1 : 0, e.Message, e.Exception?.LineNumber ?? 0, e.Exception?.LinePosition ?? 0);
         }
         reader = XmlReader.Create(new StringReader(xml ?? ""), settings);
      }

      public short Read( )
      {
         bool read = false;
         Catch(( ) => read = reader.Read());
         return (short)( read ? 1 : 0 );
      }

      /* The outer XML of the current element, then on to the next node. */
      public string ReadRawXML( )
      {
         string xml = "";
         Catch(( ) => xml = reader.ReadOuterXml());
         return xml;
      }

      public void Close( )
      {
         reader?.Dispose();
      }

      private void Catch( Action action )
      {
         try
         {
            action();
         }
         catch ( XmlException e )
         {
            failed = true;
            Fail(1, e.Message, e.LineNumber, e.LinePosition);
         }
         catch ( XmlSchemaException e )
         {
            failed = true;
            Fail(1, e.Message, e.LineNumber, e.LinePosition);
         }
         catch ( Exception e ) when ( e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException )
         {
            failed = true;
            Fail(1, e.Message, 0, 0);
         }
      }

      private void Fail( int code, string description, int line, int position )
      {
         if ( code == 0 || ErrCode != 0 )
            return;
         ErrCode = code;
         ErrDescription = description;
         ErrLineNumber = line;
         ErrLinePos = position;
      }
   }
}
