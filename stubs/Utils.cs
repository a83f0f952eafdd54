// Stands in for the runtime's utilities that the procedures in src/ call: messages, dates,
// strings, the event log and the loading of a class by name. Written from their callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using GeneXus.Application;
using GeneXus.Data.NTier;
using Npgsql;

namespace GeneXus.Utils {
   // The messages queued for the page; the host reads and clears them.
   public class msglist : List<string> {
      public void addItem( string text ) => Add(text);
   }

   public static class DateTimeUtil {
      public static int Day( DateTime value ) => value.Day;

      public static int Month( DateTime value ) => value.Month;

      public static int Year( DateTime value ) => value.Year;

      public static int Hour( DateTime value ) => value.Hour;

      public static int Minute( DateTime value ) => value.Minute;

      public static int Second( DateTime value ) => value.Second;

      // The database's current time, read on the provider's data store.
      public static DateTime ServerNow( IGxContext context, IDataStoreProvider provider )
      {
         using NpgsqlCommand command = provider.DataStore.Command("SELECT CAST(date_trunc('second', clock_timestamp()) AS timestamp)");
         return (DateTime)command.ExecuteScalar();
      }
   }

   public static class StringUtil {
      public static string Trim( string value ) => value.Trim();

      public static string RTrim( string value ) => value.TrimEnd();

      // Right-aligned in length.
      public static string Str( decimal value, int length, int decimals ) =>
         Math.Round(value, decimals).ToString("F" + decimals, CultureInfo.InvariantCulture).PadLeft(length);

      public static int StrCmp( string a, string b ) => string.CompareOrdinal(a, b);
   }

   public static class GXUtil {
      public static void SaveToEventLog( string source, Exception e ) => Console.Error.WriteLine(source + ": " + e);
   }
}

namespace GeneXus.Metadata {
   public static class ClassLoader {
      // Creates the class found by namespace and name, in the named assembly, else among the
      // loaded ones, and calls the method.
      public static void Execute( string assembly, string nspace, string className, Object[] constructorArgs, string method, Object[] args )
      {
         string fullName = nspace + "." + className;
         Type type = null;
         try
         {
            type = Assembly.Load(assembly).GetType(fullName);
         }
         catch ( FileNotFoundException )
         {
         }
         type ??= AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).First(t => t != null);
         type.GetMethod(method).Invoke(Activator.CreateInstance(type, constructorArgs), args);
      }
   }
}
