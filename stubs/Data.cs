// Stands in for the runtime's data access that the procedures in src/ are written against: data
// stores from the settings, cursors, their parameters and results, handed on to Npgsql. Written
// from its callers in src/.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GeneXus.Application;
using Npgsql;

namespace GeneXus.Data {
   public interface IGxDataStore {
      SmartCacheProvider SmartCacheProvider { get; }
   }

   public class SmartCacheProvider {
      readonly Dictionary<string, DateTime> updated = new();

      // Records when the table last changed.
      public void SetUpdated( string table ) => updated[table] = DateTime.Now;
   }

   public class GxDataStore : IGxDataStore {
      readonly string connectionString;
      NpgsqlConnection connection;
      NpgsqlTransaction transaction;

      public GxDataStore( string connectionString ) => this.connectionString = connectionString;

      public SmartCacheProvider SmartCacheProvider { get; } = new();

      // The connection and a transaction are opened at the first statement.
      public NpgsqlCommand Command( string sql )
      {
         if ( connection == null )
         {
            connection = new NpgsqlConnection(connectionString);
            connection.Open();
         }
         transaction ??= connection.BeginTransaction();
         return new NpgsqlCommand(sql, connection, transaction);
      }

      public void Commit( )
      {
         transaction?.Commit();
         transaction = null;
      }

      public void Rollback( )
      {
         transaction?.Rollback();
         transaction = null;
      }

      public void Close( )
      {
         Rollback();
         connection?.Close();
         connection = null;
      }
   }
}

namespace GeneXus.Data.NTier {
   public static class DataStoreUtil {
      // Each line of datastores.config, beside the program, is NAME=connection string.
      public static void LoadDataStores( IGxContext context )
      {
         foreach ( string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "datastores.config")) )
         {
            int equals = line.IndexOf('=');
            if ( equals > 0 )
               ((GxContext)context).DataStores[line[..equals]] = new GxDataStore(line[(equals + 1)..]);
         }
      }
   }

   public enum GXType { Int64, VarChar, Char, DateTime }

   [Flags]
   public enum GxErrorMask { GX_NOMASK = 0, GX_ROLLBACKSAVEPOINT = 1 }

   public enum GxCacheFrequency { OFF }

   public class ParDef {
      public readonly string Name;

      /// <summary>
      /// This stub keeps only the name and drops type, length and decimals, unlike the runtime's
      /// ParDef, which keeps them to type and size the parameter.
      /// </summary>
      public ParDef( string name, GXType type, int length, int decimals ) => Name = name;

      public bool Nullable { get; set; }
   }

   public class CursorDef {
      public readonly string Sql;
      public readonly GxErrorMask ErrorMask;
      public readonly Object[] Parameters;

      /// <summary>
      /// This stub drops the select, nested, block-size, cache, for-update and for-first arguments,
      /// which the runtime's CursorDef keeps.
      /// </summary>
      public CursorDef( string name, string sql, bool select, GxErrorMask errorMask, bool nested, IDataStoreHelper helper,
                        Object[] parameters, int blockSize, GxCacheFrequency cacheFrequency, bool forUpdate, bool forFirst )
         : this(name, sql, errorMask, parameters)
      {
      }

      public CursorDef( string name, string sql, GxErrorMask errorMask, Object[] parameters )
      {
         Sql = sql;
         ErrorMask = errorMask;
         Parameters = parameters;
      }
   }

   public interface ICursor {
   }

   public abstract class Cursor : ICursor {
      public readonly CursorDef Def;
      public int Status;

      protected Cursor( CursorDef def ) => Def = def;
   }

   // Reads all its rows when executed, so that the connection is free for the statements run
   // while they are walked.
   public class ForEachCursor : Cursor {
      public List<Object[]> Rows = new();
      public int Position;

      public ForEachCursor( CursorDef def ) : base(def) { }
   }

   public class UpdateCursor : Cursor {
      public UpdateCursor( CursorDef def ) : base(def) { }
   }

   public interface IFieldGetter {
      long getLong( int i );
      bool wasNull( int i );
      string getVarchar( int i );
      string getString( int i, int length );
      DateTime getGXDateTime( int i );
   }

   public interface IFieldSetter {
      void SetParameter( int i, long value );
      void setVarchar( int i, string value, int length, bool fixedLength );
      void setString( int i, string value, int length );
      void setDateTime( int i, DateTime value, bool withMilliseconds );
      void setNull( int i, SqlDbType type );
   }

   public interface IDataStoreHelper {
      ICursor[] getCursors( );
      void getResults( int cursor, IFieldGetter rslt, Object[] buf );
      void setParameters( int cursor, IFieldSetter stmt, Object[] parms );
   }

   public class DataStoreHelperBase {
      public virtual string getDataStoreName( ) => "Default";
   }

   public interface IDataStoreProvider {
      GxDataStore DataStore { get; }
      void execute( int cursor, Object[] parms );
      int getStatus( int cursor );
      void readNext( int cursor );
      void close( int cursor );
   }

   public class DataStoreProvider : IDataStoreProvider {
      readonly IDataStoreHelper helper;
      readonly Object[][] buffers;
      readonly ICursor[] cursors;

      public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
      {
         this.helper = helper;
         this.buffers = buffers;
         cursors = helper.getCursors();
         DataStore = (GxDataStore)context.GetDataStore(((DataStoreHelperBase)helper).getDataStoreName());
      }

      public GxDataStore DataStore { get; }

      public void execute( int cursor, Object[] parms )
      {
         Cursor c = (Cursor)cursors[cursor];
         using NpgsqlCommand command = DataStore.Command(c.Def.Sql);
         helper.setParameters(cursor, new Parameters(command, c.Def.Parameters), parms);
         if ( c is ForEachCursor forEach )
         {
            forEach.Rows.Clear();
            using ( NpgsqlDataReader reader = command.ExecuteReader() )
               while ( reader.Read() )
               {
                  Object[] row = new Object[reader.FieldCount];
                  reader.GetValues(row);
                  forEach.Rows.Add(row);
               }
            forEach.Position = -1;
            readNext(cursor);
            return;
         }
         try
         {
            command.ExecuteNonQuery();
            c.Status = 0;
         }
         catch ( PostgresException e ) when ( c.Def.ErrorMask.HasFlag(GxErrorMask.GX_ROLLBACKSAVEPOINT) )
         {
            using ( NpgsqlCommand rollback = DataStore.Command("ROLLBACK TO SAVEPOINT gxupdate") )
               rollback.ExecuteNonQuery();
            if ( e.SqlState != PostgresErrorCodes.UniqueViolation )
               throw;
            c.Status = 1;
         }
      }

      public int getStatus( int cursor ) => ((Cursor)cursors[cursor]).Status;

      public void readNext( int cursor )
      {
         ForEachCursor c = (ForEachCursor)cursors[cursor];
         c.Position++;
         c.Status = c.Position < c.Rows.Count ? 0 : 101;
         if ( c.Status == 0 )
            helper.getResults(cursor, new Row(c.Rows[c.Position]), buffers[cursor]);
      }

      public void close( int cursor )
      {
         if ( cursors[cursor] is ForEachCursor c )
            c.Rows.Clear();
      }
   }

   // Columns are numbered from 1.
   class Row : IFieldGetter {
      readonly Object[] values;

      public Row( Object[] values ) => this.values = values;

      public bool wasNull( int i ) => values[i - 1] is DBNull;

      public long getLong( int i ) => wasNull(i) ? 0 : Convert.ToInt64(values[i - 1]);

      public string getVarchar( int i ) => wasNull(i) ? "" : (string)values[i - 1];

      public string getString( int i, int length ) => getVarchar(i).PadRight(length);

      public DateTime getGXDateTime( int i ) => wasNull(i) ? DateTime.MinValue : (DateTime)values[i - 1];
   }

   // Binds by position onto the names of the cursor's ParDefs.
   class Parameters : IFieldSetter {
      readonly NpgsqlCommand command;
      readonly Object[] defs;

      public Parameters( NpgsqlCommand command, Object[] defs )
      {
         this.command = command;
         this.defs = defs;
      }

      void Set( int i, Object value ) => command.Parameters.AddWithValue(((ParDef)defs[i - 1]).Name, value);

      public void SetParameter( int i, long value ) => Set(i, value);

      public void setVarchar( int i, string value, int length, bool fixedLength ) => Set(i, value);

      public void setString( int i, string value, int length ) => Set(i, value);

      public void setDateTime( int i, DateTime value, bool withMilliseconds ) => Set(i, value);

      public void setNull( int i, SqlDbType type ) => Set(i, DBNull.Value);
   }
}
