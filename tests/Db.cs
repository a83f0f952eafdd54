using System;
using System.IO;
using System.Linq;
using GeneXus.Application;
using GeneXus.Data.NTier;
using Npgsql;

// Reaches the data stores of src/datastores.config directly, for the rows that the tests make
// and read.
static class Db
{
   static string ConnectionString( string store ) =>
      File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "datastores.config"))
         .First(l => l.StartsWith(store + "="))[(store.Length + 1)..];

   // Runs sql with its values bound as $1, $2, …; gives the first column of the first row.
   public static object Scalar( string store, string sql, params object[] values )
   {
      using var connection = new NpgsqlConnection(ConnectionString(store));
      connection.Open();
      using var command = new NpgsqlCommand(sql, connection);
      foreach ( object value in values )
         command.Parameters.Add(new NpgsqlParameter { Value = value });
      return command.ExecuteScalar();
   }

   // A context of one browser session, with its data stores loaded, as a page has it.
   public static GxContext Context( )
   {
      var context = new GxContext();
      DataStoreUtil.LoadDataStores(context);
      return context;
   }

   public static void User( string user, string password, string name )
   {
      Scalar("Default", "DELETE FROM TMUSUARIOS WHERE USUA_USUARIO = $1", user);
      Scalar("Default", "INSERT INTO TMUSUARIOS VALUES ($1, $2, $3)", user, password, name);
   }
}
