/*
 * Checks a user name and password against TMUSUARIOS and, on a match, puts the user's code and
 * name into the context's session. It answers with a code and a message: 1 when either value is
 * blank, 2 when no user matches or the password differs, and 0 on success. The three ref
 * parameters go back to the caller as they came in.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
public class prc_act_login : GXProcedure
{
   public prc_act_login( IGxContext context )
   {
      this.context = context;
      IsMain = false;
   }

   public void execute( ref string aP0_USUA_USUARIO ,
                        ref string aP1_USUA_Clave ,
                        ref short aP2_NoCerrarSesion ,
                        out int aP3_CodError ,
                        out string aP4_msgerror )
   {
      this.AV8USUA_USUARIO = aP0_USUA_USUARIO;
      this.AV9USUA_Clave = aP1_USUA_Clave;
      this.AV10NoCerrarSesion = aP2_NoCerrarSesion;
      this.AV11CodError = 0 ;
      this.AV12msgerror = "" ;
      initialize();
      executePrivate();
      aP0_USUA_USUARIO=this.AV8USUA_USUARIO;
      aP1_USUA_Clave=this.AV9USUA_Clave;
      aP2_NoCerrarSesion=this.AV10NoCerrarSesion;
      aP3_CodError=this.AV11CodError;
      aP4_msgerror=this.AV12msgerror;
   }

   void executePrivate( )
   {
      // RTrim makes values of only spaces count as empty. For example, user "   " gives code 1
      // without touching the database.
      if ( string.IsNullOrEmpty(StringUtil.RTrim( AV8USUA_USUARIO)) || string.IsNullOrEmpty(StringUtil.RTrim( AV9USUA_Clave)) )
      {
         AV11CodError = 1;
         AV12msgerror = "Ingrese el usuario y la clave";
         cleanup();
         return;
      }
      // An unknown user and a wrong password give the same answer.
      AV11CodError = 2;
      AV12msgerror = "Usuario o clave incorrectos";
      /* Using cursor P002N2 */
      pr_default.execute(0, new Object[] {AV8USUA_USUARIO});
      // Status 101 means there is no row. The break leaves after the first row, so only the first
      // user in USUA_USUARIO order is checked.
      while ( (pr_default.getStatus(0) != 101) )
      {
         // The comparison is ordinal, case-sensitive and without trimming, so stored "clave5"
         // matches neither "Clave5" nor "clave5 ".
         if ( StringUtil.StrCmp(P002N2_A2USUA_CLAVE[0], AV9USUA_Clave) == 0 )
         {
            // The stored spelling of the user is saved, not the typed one. Typed "PEDRO" finds
            // "pedro" through the UPPER comparison, and the session gets "pedro".
            AV13WEBSESSION.Set("SES_CODIGO_USUARIO", P002N2_A1USUA_USUARIO[0]);
            AV13WEBSESSION.Set("SES_NOMBRE_USUARIO", P002N2_A3USUA_NOMBRE[0]);
            AV11CodError = 0;
            AV12msgerror = "";
         }
         /* Exiting from a For First loop. */
         if (true) break;
      }
      pr_default.close(0);
      cleanup();
   }

   public override void cleanup( )
   {
      exitApplication();
   }

   public override void initialize( )
   {
      // Taken before the query runs, so the session is ready to be set on a match. Values set
      // there stay in the context for later calls.
      AV13WEBSESSION = context.GetSession();
      // One-element buffers that the provider fills with the columns of the current row.
      P002N2_A1USUA_USUARIO = new string[] {""} ;
      P002N2_A2USUA_CLAVE = new string[] {""} ;
      P002N2_A3USUA_NOMBRE = new string[] {""} ;
      pr_default = new DataStoreProvider(context, new prc_act_login__default(),
         new Object[][] {
             new Object[] {
            P002N2_A1USUA_USUARIO, P002N2_A2USUA_CLAVE, P002N2_A3USUA_NOMBRE
            }
         }
      );
      context.Gx_err = 0;
   }

   private short AV10NoCerrarSesion ;
   private int AV11CodError ;
   private string AV8USUA_USUARIO ;
   private string AV9USUA_Clave ;
   private string AV12msgerror ;
   private GeneXus.Http.IGxSession AV13WEBSESSION ;
   private IDataStoreProvider pr_default ;
   private string[] P002N2_A1USUA_USUARIO ;
   private string[] P002N2_A2USUA_CLAVE ;
   private string[] P002N2_A3USUA_NOMBRE ;
}

public class prc_act_login__default : DataStoreHelperBase, IDataStoreHelper
{
   public ICursor[] getCursors( )
   {
      cursorDefinitions();
      return new Cursor[] {
       new ForEachCursor(def[0])
    };
   }

   private static CursorDef[] def;

   private void cursorDefinitions( )
   {
      if ( def != null )
       return;
      Object[] prmP002N2;
      prmP002N2 = new Object[] {
      new ParDef("AV8USUA_USUARIO",GXType.VarChar,20,0)
      };
      // Both sides are upper-cased, so the user match ignores case. ORDER BY fixes which row comes
      // first when several names differ only in case.
      def= new CursorDef[] {
          new CursorDef("P002N2", "SELECT USUA_USUARIO, USUA_CLAVE, USUA_NOMBRE FROM TMUSUARIOS WHERE UPPER(USUA_USUARIO) = UPPER(:AV8USUA_USUARIO) ORDER BY USUA_USUARIO ",true, GxErrorMask.GX_NOMASK, false, this,prmP002N2,1, GxCacheFrequency.OFF ,false,true )
      };
   }

   public void getResults( int cursor ,
                           IFieldGetter rslt ,
                           Object[] buf )
   {
      switch ( cursor )
      {
            case 0 :
               ((string[]) buf[0])[0] = rslt.getVarchar(1);
               ((string[]) buf[1])[0] = rslt.getVarchar(2);
               ((string[]) buf[2])[0] = rslt.getVarchar(3);
               return;
      }
   }

   public void setParameters( int cursor ,
                              IFieldSetter stmt ,
                              Object[] parms )
   {
      switch ( cursor )
      {
            case 0 :
               // Length 20 matches the ParDef for the user name.
               stmt.setVarchar(1, (string)parms[0], 20, false);
               return;
      }
   }

}

}
