// Stands in for the runtime that the procedures in src/ are written against: the context of one
// browser session, with its data stores, session values, cookies and messages. Written from its
// callers in src/.
using System.Collections.Generic;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Utils;

namespace GeneXus.Application {
   public interface IGxContext {
      short Gx_err { get; set; }
      msglist GX_msglist { get; }
      IGxDataStore GetDataStore( string name );
      void SetDefaultTheme( string theme );
      IGxSession GetSession( );
      string GetCookie( string name );
      string GetMessage( string id, string lang );
      void CommitDataStores( string name, IDataStoreProvider provider );
      void RollbackDataStores( string name, IDataStoreProvider provider );
      void CloseConnections( );
      void SetSubmitInitialConfig( IGxContext caller );
   }

   public class GxContext : IGxContext {
      internal readonly Dictionary<string, GxDataStore> DataStores = new();
      // The cookies that the request carries: the host puts them here.
      public readonly Dictionary<string, string> Cookies = new();
      readonly GxWebSession session = new();
      string theme = "";

      public short Gx_err { get; set; }
      public msglist GX_msglist { get; } = new();

      public IGxDataStore GetDataStore( string name ) => DataStores.GetValueOrDefault(name);

      public void SetDefaultTheme( string theme ) => this.theme = theme;

      public IGxSession GetSession( ) => session;

      public string GetCookie( string name ) => Cookies.GetValueOrDefault(name, "");

      public string GetMessage( string id, string lang ) => id == "GXM_noupdate" ? "El registro ya existe" : id;

      public void CommitDataStores( string name, IDataStoreProvider provider )
      {
         foreach ( GxDataStore ds in DataStores.Values )
            ds.Commit();
      }

      public void RollbackDataStores( string name, IDataStoreProvider provider )
      {
         foreach ( GxDataStore ds in DataStores.Values )
            ds.Rollback();
      }

      public void CloseConnections( )
      {
         foreach ( GxDataStore ds in DataStores.Values )
            ds.Close();
      }

      // A submitted call acts for the same user: theme, session values and cookies, never the
      // connections.
      public void SetSubmitInitialConfig( IGxContext caller )
      {
         GxContext from = (GxContext)caller;
         theme = from.theme;
         foreach ( KeyValuePair<string, string> value in from.session.Values )
            session.Set(value.Key, value.Value);
         foreach ( KeyValuePair<string, string> cookie in from.Cookies )
            Cookies[cookie.Key] = cookie.Value;
      }
   }
}

namespace GeneXus.Http {
   public interface IGxSession {
      string Get( string key );
      void Set( string key, string value );
   }

   public class GxWebSession : IGxSession {
      internal readonly Dictionary<string, string> Values = new();

      public string Get( string key ) => Values.GetValueOrDefault(key, "");

      public void Set( string key, string value ) => Values[key] = value;
   }
}
