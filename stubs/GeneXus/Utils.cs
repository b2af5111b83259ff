// Stands in for the GeneXus runtime: the string, date, number and file functions that the procedures call.
using System;
using System.Globalization;
using System.IO;

namespace GeneXus.Utils
{
   public static class StringUtil
   {
      /* The number rounded to dec decimals, right-aligned in len characters (asterisks when it doesn't fit). */
      public static string Str( decimal value, int len, int dec )
      {
         string s = Math.Round(value, dec, MidpointRounding.AwayFromZero).ToString("F" + dec, CultureInfo.InvariantCulture);
         return s.Length > len ? new string('*', len) : s.PadLeft(len);
      }

      public static string Trim( string s ) => ( s ?? "" ).Trim(' ');

      public static string RTrim( string s ) => ( s ?? "" ).TrimEnd(' ');

      /* Compares ignoring trailing blanks. */
      public static int StrCmp( string a, string b ) => Math.Sign(string.CompareOrdinal(RTrim(a), RTrim(b)));

      public static string NewLine( ) => Environment.NewLine;

      public static string StringReplace( string s, string oldValue, string newValue ) => ( s ?? "" ).Replace(oldValue, newValue);

      public static int Len( string s ) => ( s ?? "" ).Length;

      /* 1-based; stops at the end of the string. */
      public static string Substring( string s, int from, int length )
      {
         s = s ?? "";
         int start = Math.Max(from, 1) - 1;
         return start >= s.Length || length <= 0 ? "" : s.Substring(start, Math.Min(length, s.Length - start));
      }
   }

   public static class DateTimeUtil
   {
      public static DateTime ResetTime( DateTime d ) => d.Date;
      public static int Year( DateTime d ) => d.Year;
      public static int Month( DateTime d ) => d.Month;
      public static int Day( DateTime d ) => d.Day;
      public static int Hour( DateTime d ) => d.Hour;
      public static int Minute( DateTime d ) => d.Minute;
      public static int Second( DateTime d ) => d.Second;

      /* The current time to the second. */
      public static DateTime ServerNow( object context, string dataStore )
      {
         DateTime now = DateTime.Now;
         return now.AddTicks(-( now.Ticks % TimeSpan.TicksPerSecond ));
      }

      public static DateTime Today( object context ) => DateTime.Today;
   }

   public static class NumberUtil
   {
      /* The number in the text, 0 when there is none. */
      public static decimal Val( string s, string decimalPoint )
      {
         return decimal.TryParse(( s ?? "" ).Trim().Replace(decimalPoint, "."), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal v) ? v : 0;
      }
   }

   public static class FileUtil
   {
      private static string LastPart( string path ) => ( path ?? "" ).Substring(( path ?? "" ).LastIndexOfAny(new[] { '/', '\\' }) + 1);

      /* The file's name without folder nor extension. */
      public static string GetFileName( string path ) => Path.GetFileNameWithoutExtension(LastPart(path));

      /* The file's extension, without the dot. */
      public static string GetFileType( string path ) => Path.GetExtension(LastPart(path)).TrimStart('.');
   }

   public static class GXUtil
   {
      public static void SaveToEventLog( string source, Exception e ) => Console.Error.WriteLine(source + ": " + e);
   }
}
