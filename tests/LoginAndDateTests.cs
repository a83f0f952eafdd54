/*
 * Tests how prc_act_cadena_fechahora writes a DateTime as digits, and how
 * prc_act_logueo_desde_cookis sets the session user from the USUA_USUARIO and USUA_CLAVE cookies.
 */
using System;
using GeneXus.Programs;
using Xunit;

public class LoginAndDateTests
{
   /// <summary>
   /// T pads each part to two digits, so 2026-03-05 07:08:09 gives 20260305070809; F keeps only the
   /// date; X gives an empty string.
   /// </summary>
   [Theory]
   [InlineData("T", "20260305070809")]
   [InlineData("F", "20260305")]
   [InlineData("X", "")]
   public void DateTimeStringPadsEachPartAndKnowsTwoTypes( string tipo, string expected )
   {
      new prc_act_cadena_fechahora(Db.Context()).execute(new DateTime(2026, 3, 5, 7, 8, 9), tipo, out string text);
      Assert.Equal(expected, text);
   }

   [Fact]
   public void CookiesLogTheUserIn( )
   {
      Db.User("ana", "secreta", "Ana Pérez");
      var context = Db.Context();
      // The cookie holds upper-case ANA, yet it matches the stored user ana, and the session gets
      // the stored code.
      context.Cookies["USUA_USUARIO"] = "ANA";
      context.Cookies["USUA_CLAVE"] = "secreta";
      new prc_act_logueo_desde_cookis(context).execute(out int codError, out string msgError);
      Assert.Equal((0, ""), (codError, msgError));
      Assert.Equal("ana", context.GetSession().Get("SES_CODIGO_USUARIO"));
      Assert.Equal("Ana Pérez", context.GetSession().Get("SES_NOMBRE_USUARIO"));
   }

   [Theory]
   [InlineData("ana", "otra")]
   [InlineData(null, null)]
   public void WrongOrMissingCookiesLeaveTheSessionWithoutUser( string user, string password )
   {
      Db.User("ana", "secreta", "Ana Pérez");
      var context = Db.Context();
      if ( user != null )
      {
         context.Cookies["USUA_USUARIO"] = user;
         context.Cookies["USUA_CLAVE"] = password;
      }
      new prc_act_logueo_desde_cookis(context).execute(out int codError, out string msgError);
      Assert.NotEqual(0, codError);
      Assert.NotEqual("", msgError);
      // Both a wrong password and missing cookies leave the session user code empty.
      Assert.Equal("", context.GetSession().Get("SES_CODIGO_USUARIO"));
   }
}
