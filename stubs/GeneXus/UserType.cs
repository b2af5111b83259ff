// Stands in for the GeneXus runtime: the base of structured data types (SDTs) and their collections, written and read as XML.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace GeneXus.Utils
{
   public class GxUserType
   {
      private static readonly ConcurrentDictionary<(Type, string, string), XmlSerializer> Serializers = new ConcurrentDictionary<(Type, string, string), XmlSerializer>();

      private static XmlSerializer Serializer( Type type, string name, string nameSpace ) =>
         Serializers.GetOrAdd((type, name, nameSpace), key => new XmlSerializer(type, null, Type.EmptyTypes, new XmlRootAttribute(name) { Namespace = nameSpace }, nameSpace));

      /* The root in nameSpace, which every child element takes too; no declarations beyond it. */
      public string ToXml( bool includeHeader, bool includeState, string name, string nameSpace )
      {
         var names = new XmlSerializerNamespaces();
         names.Add("", nameSpace);
         var text = new StringWriter();
         using ( var writer = new GxXmlWriter(text, includeHeader) )
            Serializer(GetType(), name, nameSpace).Serialize(writer, this, names);
         return text.ToString();
      }

      /* Reads the XML under its own root element and copies what it holds into this one. */
      public bool FromXml( string xml, string name )
      {
         string rootName, nameSpace;
         using ( XmlReader reader = XmlReader.Create(new StringReader(xml)) )
         {
            reader.MoveToContent();
            rootName = reader.LocalName;
            nameSpace = reader.NamespaceURI;
         }
         object read = Serializer(GetType(), rootName, nameSpace).Deserialize(new StringReader(xml));
         foreach ( PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance) )
         {
            if ( property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0 )
               property.SetValue(this, property.GetValue(read));
         }
         return true;
      }

      /* Closes every element with a full end tag; writes the XML declaration only when asked. */
      private class GxXmlWriter : XmlTextWriter
      {
         private readonly bool header;

         public GxXmlWriter( TextWriter writer, bool header ) : base(writer)
         {
            this.header = header;
         }

         public override void WriteStartDocument( )
         {
            if ( header )
               base.WriteStartDocument();
         }

         public override void WriteStartDocument( bool standalone )
         {
            if ( header )
               base.WriteStartDocument(standalone);
         }

         public override void WriteEndElement( ) => WriteFullEndElement();
      }
   }

   public class GXBaseCollection<T> : List<T>
   {
      /* 1-based, as GeneXus collections are. */
      public T Item( int i ) => this[i - 1];
   }
}
