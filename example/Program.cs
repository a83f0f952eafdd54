// Does the host's part for the procedures: one browser session, whose cookies are the NAME=VALUE
// arguments, and the calls read from standard input, one a line, fields split on '|'.
using System;
using System.Globalization;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Programs;

// Builds one context for the whole run and fills its cookie table from the arguments. It then
// loads the data stores and runs one procedure for each input line. After each line it prints any
// text result, then the messages that call queued. At the end it waits for work queued by the
// procedures and only then closes the connections.
var context = new GxContext();
foreach ( string argument in args )
{
   int equals = argument.IndexOf('=');
   // Only text with a name before the first '=' becomes a cookie, and the value keeps any later
   // '='. So "A=b=c" sets A to "b=c", while "=x" and "x" are skipped.
   if ( equals > 0 )
      context.Cookies[argument[..equals]] = argument[(equals + 1)..];
}
DataStoreUtil.LoadDataStores(context);
string line;
while ( (line = Console.ReadLine()) != null )
{
   // A line falls to the usage text when it matches no case, has the wrong number of fields, or
   // has numbers or a date that fail to parse.
   switch ( line.Split('|') )
   {
      case ["iniciar", var tabl, var tare, var descripcion] when long.TryParse(tabl, out long tablId) && long.TryParse(tare, out long tareId):
         new prc_act_iniciar_actividad(context).execute(tablId, tareId, descripcion);
         break;
      case ["fechahora", var fecha, var tipo] when DateTime.TryParseExact(fecha, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime fechaHora):
         new prc_act_cadena_fechahora(context).execute(fechaHora, tipo, out string texto);
         Console.WriteLine(texto);
         break;
      case ["logueo"]:
         new prc_act_logueo_desde_cookis(context).execute(out int codError, out string msgError);
         Console.WriteLine(codError + " " + msgError);
         break;
      case ["auditoria", var usu, var nombre, var programa, var descripcionPrograma, var descripcion]:
         new pract_guardar_auditoria(context).execute(usu, nombre, programa, descripcionPrograma, descripcion);
         break;
      default:
         Console.WriteLine("usage: iniciar|TABL_ID|TARE_ID|DESCRIPCION, fechahora|yyyy-MM-ddTHH:mm:ss|TIPO, logueo, auditoria|USU|NOMBRE|PROGRAMA|DESCRIPCION DEL PROGRAMA|DESCRIPCION");
         break;
   }
   foreach ( string message in context.GX_msglist )
      Console.WriteLine(message);
   // Cleared so that the next line prints only its own messages.
   context.GX_msglist.Clear();
}
GXProcedure.WaitForQueuedWork();
context.CloseConnections();
