/*
 * Turns a DateTime into a digit-only string with each part zero-padded to two digits. TIPO "T"
 * yields year, month, day, hour, minute and second (yyyyMMddHHmmss, 14 digits for a four-digit
 * year), and "F" yields year, month and day (yyyyMMdd). Any other TIPO leaves the result as the
 * empty string set before the run. execute returns the string through an out parameter, and
 * executeUdp returns it directly. executeSubmit runs a separate instance on the thread pool.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
public class prc_act_cadena_fechahora : GXProcedure
{
   public prc_act_cadena_fechahora( )
   {
      context = new GxContext();
      DataStoreUtil.LoadDataStores( context);
      IsMain = true;
      // The theme is set only when this procedure owns its context.
      context.SetDefaultTheme("TemaAdminLTE");
   }

   public prc_act_cadena_fechahora( IGxContext context )
   {
      this.context = context;
      IsMain = false;
   }

   public void release( )
   {
   }

   public void execute( DateTime aP0_TARE_ACT_HRA_INI ,
                        string aP1_TIPO ,
                        out string aP2_FECHA_HOY )
   {
      this.AV21TARE_ACT_HRA_INI = aP0_TARE_ACT_HRA_INI;
      this.AV20TIPO = aP1_TIPO;
      this.AV9FECHA_HOY = "" ;
      initialize();
      executePrivate();
      aP2_FECHA_HOY=this.AV9FECHA_HOY;
   }

   public string executeUdp( DateTime aP0_TARE_ACT_HRA_INI ,
                             string aP1_TIPO )
   {
      // Runs the full procedure and then returns the field that execute also copies to its out
      // parameter.
      execute(aP0_TARE_ACT_HRA_INI, aP1_TIPO, out _);
      return AV9FECHA_HOY ;
   }

   public void executeSubmit( DateTime aP0_TARE_ACT_HRA_INI ,
                              string aP1_TIPO ,
                              out string aP2_FECHA_HOY )
   {
      prc_act_cadena_fechahora objprc_act_cadena_fechahora;
      objprc_act_cadena_fechahora = new prc_act_cadena_fechahora();
      objprc_act_cadena_fechahora.AV21TARE_ACT_HRA_INI = aP0_TARE_ACT_HRA_INI;
      objprc_act_cadena_fechahora.AV20TIPO = aP1_TIPO;
      objprc_act_cadena_fechahora.AV9FECHA_HOY = "" ;
      objprc_act_cadena_fechahora.context.SetSubmitInitialConfig(context);
      objprc_act_cadena_fechahora.initialize();
      ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objprc_act_cadena_fechahora);
      // The queued instance has not necessarily run yet, so this reads this instance's own field,
      // not the result of the queued work.
      aP2_FECHA_HOY=this.AV9FECHA_HOY;
   }

   void executePrivateCatch( object stateInfo )
   {
      try
      {
         ((prc_act_cadena_fechahora)stateInfo).executePrivate();
      }
      catch ( Exception e )
      {
         GXUtil.SaveToEventLog("Design", e);
         throw;
      }
   }

   void executePrivate( )
   {
      // Each component is narrowed to short, and every value a DateTime part can take fits in that
      // range.
      AV8DAY = (short)(DateTimeUtil.Day( AV21TARE_ACT_HRA_INI));
      AV12MONTH = (short)(DateTimeUtil.Month( AV21TARE_ACT_HRA_INI));
      AV14YEAR = (short)(DateTimeUtil.Year( AV21TARE_ACT_HRA_INI));
      AV10HOUR = (short)(DateTimeUtil.Hour( AV21TARE_ACT_HRA_INI));
      AV11MINUT = (short)(DateTimeUtil.Minute( AV21TARE_ACT_HRA_INI));
      AV13SECOND = (short)(DateTimeUtil.Second( AV21TARE_ACT_HRA_INI));
      // Str(value, 2, 0) right-aligns the number in two characters and Trim removes any leading
      // space. For day 7, Str gives " 7", Trim gives "7", and the "0" prefix makes "07". Day 15
      // goes through the else branch unchanged as "15".
      if ( AV8DAY < 10 )
      {
         AV16CAR_DIA = "0" + StringUtil.Trim( StringUtil.Str( AV8DAY, 2, 0));
      }
      else
      {
         AV16CAR_DIA = StringUtil.Trim( StringUtil.Str( AV8DAY, 2, 0));
      }
      if ( AV12MONTH < 10 )
      {
         AV15CAR_MES = "0" + StringUtil.Trim( StringUtil.Str( AV12MONTH, 2, 0));
      }
      else
      {
         AV15CAR_MES = StringUtil.Trim( StringUtil.Str( AV12MONTH, 2, 0));
      }
      if ( AV10HOUR < 10 )
      {
         AV17CAR_HORA = "0" + StringUtil.Trim( StringUtil.Str( AV10HOUR, 2, 0));
      }
      else
      {
         AV17CAR_HORA = StringUtil.Trim( StringUtil.Str( AV10HOUR, 2, 0));
      }
      if ( AV11MINUT < 10 )
      {
         AV19CAR_MINUTO = "0" + StringUtil.Trim( StringUtil.Str( AV11MINUT, 2, 0));
      }
      else
      {
         AV19CAR_MINUTO = StringUtil.Trim( StringUtil.Str( AV11MINUT, 2, 0));
      }
      if ( AV13SECOND < 10 )
      {
         AV18CAR_SEGUNDO = "0" + StringUtil.Trim( StringUtil.Str( AV13SECOND, 2, 0));
      }
      else
      {
         AV18CAR_SEGUNDO = StringUtil.Trim( StringUtil.Str( AV13SECOND, 2, 0));
      }
      // The five padded parts must be built before this point because both formats concatenate
      // them. The year is not padded, only trimmed to its digits.
      if ( StringUtil.StrCmp(AV20TIPO, "T") == 0 )
      {
         // For hour 9, minute 5 and second 30, the time part appended after the date is "090530".
         AV9FECHA_HOY = StringUtil.Trim( StringUtil.Str( AV14YEAR, 4, 0)) + AV15CAR_MES + AV16CAR_DIA + AV17CAR_HORA + AV19CAR_MINUTO + AV18CAR_SEGUNDO;
      }
      else if ( StringUtil.StrCmp(AV20TIPO, "F") == 0 )
      {
         AV9FECHA_HOY = StringUtil.Trim( StringUtil.Str( AV14YEAR, 4, 0)) + AV15CAR_MES + AV16CAR_DIA;
      }
      cleanup();
   }

   public override void cleanup( )
   {
      CloseOpenCursors();
      if ( IsMain )
      {
         context.CloseConnections();
      }
      // Unlike the auditing wrapper, cleanup also calls exitApplication after closing connections.
      exitApplication();
   }

   protected void CloseOpenCursors( )
   {
   }

   public override void initialize( )
   {
      // The padded parts are reset before each run so that nothing from an earlier call carries
      // over.
      AV16CAR_DIA = "";
      AV15CAR_MES = "";
      AV17CAR_HORA = "";
      AV19CAR_MINUTO = "";
      AV18CAR_SEGUNDO = "";
      context.Gx_err = 0;
   }

   private short AV8DAY ;
   private short AV12MONTH ;
   private short AV14YEAR ;
   private short AV10HOUR ;
   private short AV11MINUT ;
   private short AV13SECOND ;
   private DateTime AV21TARE_ACT_HRA_INI ;
   private string AV20TIPO ;
   private string AV9FECHA_HOY ;
   private string AV16CAR_DIA ;
   private string AV15CAR_MES ;
   private string AV17CAR_HORA ;
   private string AV19CAR_MINUTO ;
   private string AV18CAR_SEGUNDO ;
}
}
