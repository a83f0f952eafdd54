/*
 * Reads the login cookies from the context and returns them through out parameters. The code is 1
 * when the user cookie is blank and 0 otherwise; the procedure has no data store and no
 * initialize.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
public class prc_get_cookis_login : GXProcedure
{
   public prc_get_cookis_login( IGxContext context )
   {
      this.context = context;
      IsMain = false;
   }

   public void execute( out string aP0_USUA_USUARIO ,
                        out string aP1_USUA_Clave ,
                        out short aP2_NoCerrarSesion ,
                        out int aP3_CodError )
   {
      this.AV8USUA_USUARIO = "" ;
      this.AV9USUA_Clave = "" ;
      this.AV10NoCerrarSesion = 0 ;
      this.AV11CodError = 0 ;
      initialize();
      executePrivate();
      aP0_USUA_USUARIO=this.AV8USUA_USUARIO;
      aP1_USUA_Clave=this.AV9USUA_Clave;
      aP2_NoCerrarSesion=this.AV10NoCerrarSesion;
      aP3_CodError=this.AV11CodError;
   }

   void executePrivate( )
   {
      // The login cookies: user, password and the "don't close the session" flag.
      AV8USUA_USUARIO = context.GetCookie("USUA_USUARIO");
      AV9USUA_Clave = context.GetCookie("USUA_CLAVE");
      // A missing or non-numeric cookie makes TryParse fail, which leaves the flag at 0.
      short.TryParse(context.GetCookie("NO_CERRAR_SESION"), out AV10NoCerrarSesion);
      // For example, a user cookie of "  " gives 1, while an empty password still gives 0.
      AV11CodError = (string.IsNullOrEmpty(StringUtil.RTrim( AV8USUA_USUARIO)) ? 1 : 0);
      cleanup();
   }

   public override void cleanup( )
   {
      exitApplication();
   }

   private short AV10NoCerrarSesion ;
   private int AV11CodError ;
   private string AV8USUA_USUARIO ;
   private string AV9USUA_Clave ;
}
}
