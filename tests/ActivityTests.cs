/*
 * Runs prc_act_iniciar_actividad against prepared rows and checks what it leaves behind: its
 * messages, the board's activities in TMTAREAS30, the task state in TMTAREAS10 and the user's
 * audit rows in AACTIVIDAD. Each test uses its own board number, 101 to 106, so tests do not share
 * activity rows. A user is given either through the session value SES_CODIGO_USUARIO or through
 * the login cookies.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Programs;
using Xunit;

public class ActivityTests
{
   /// <summary>
   /// The play and stop state values that each task row carries; the tests expect TARE_ESTADO to
   /// take one of them.
   /// </summary>
   const long Play = 11, Stop = 12;

   // Board `board` with tasks 7 and 8, none of them started, and no audit rows of `user`.
   static void Board( long board, string paralelo, string user )
   {
      Db.Scalar("Default", "DELETE FROM TMTAREAS30 WHERE TABL_ID = $1", board);
      Db.Scalar("Default", "DELETE FROM TMTAREAS10 WHERE TABL_ID = $1", board);
      // Task rows take board, task, name, state 0, the play and stop states and the paralelo flag,
      // in that order.
      foreach ( long task in new long[] { 7, 8 } )
         Db.Scalar("Default", "INSERT INTO TMTAREAS10 VALUES ($1, $2, $3, $4, $5, $6, $7)",
                   board, task, "Tarea " + task, 0L, Play, Stop, paralelo);
      Db.Scalar("AFPrivado", "DELETE FROM AACTIVIDAD WHERE AACTUSU = $1", user);
   }

   static GxContext LoggedIn( string user )
   {
      var context = Db.Context();
      context.GetSession().Set("SES_CODIGO_USUARIO", user);
      return context;
   }

   static string[] Run( GxContext context, long board, long task, string description )
   {
      context.GX_msglist.Clear();
      new prc_act_iniciar_actividad(context).execute(board, task, description);
      // Waited on so that work queued by the procedure has ended before messages and rows are
      // checked.
      GXProcedure.WaitForQueuedWork();
      return context.GX_msglist.ToArray();
   }

   /// <summary>
   /// One "task activity state user" group per activity, joined with ", " in task-then-activity
   /// order, or "" when the board has none. For example: "7 1 S marta, 8 1 P marta".
   /// </summary>
   static string Activities( long board ) => (string)Db.Scalar("Default",
      "SELECT COALESCE(string_agg(concat_ws(' ', TARE_ID, TARE_ACT_ID, TARE_ACT_ESTADO_PLAY, RTRIM(TARE_ACT_USUARIO)), ', ' ORDER BY TARE_ID, TARE_ACT_ID), '') FROM TMTAREAS30 WHERE TABL_ID = $1", board);

   static long TaskState( long board, long task ) =>
      (long)Db.Scalar("Default", "SELECT TARE_ESTADO FROM TMTAREAS10 WHERE TABL_ID = $1 AND TARE_ID = $2", board, task);

   static long Audits( string user ) => (long)Db.Scalar("AFPrivado", "SELECT COUNT(*) FROM AACTIVIDAD WHERE AACTUSU = $1", user);

   [Fact]
   public void FirstCallStartsAnActivityAndSecondStopsIt( )
   {
      Board(101, "N", "luis");
      var context = LoggedIn("luis");

      Assert.Equal(new[] { "Se ha iniciado una actividad en la tarea <B>Tarea 7</B> [[success]]" }, Run(context, 101, 7, "Revisar planos"));
      Assert.Equal("7 1 P luis", Activities(101));
      // The running activity's event id must be a fixed prefix followed by 14 digits.
      Assert.Matches(@"^1010171\d{14}$", (string)Db.Scalar("Default",
         "SELECT RTRIM(TARE_ACT_EVENTID) FROM TMTAREAS30 WHERE TABL_ID = $1 AND TARE_ACT_HRA_INI IS NOT NULL AND TARE_ACT_HRA_FIN IS NULL AND TARE_ACT_DESCRIPCION = 'Revisar planos'", 101L));
      Assert.Equal(Play, TaskState(101, 7));
      Assert.Equal(1, Audits("luis"));

      // Calling the same task again with an empty description stops the running activity instead
      // of starting a second one, as the single activity in the next check shows.
      Assert.Equal(new[] { "Se ha detenido la actividad en la tarea <B>Tarea 7</B> [[warning]]" }, Run(context, 101, 7, ""));
      Assert.Equal("7 1 S luis", Activities(101));
      Assert.Equal(true, Db.Scalar("Default", "SELECT TARE_ACT_HRA_FIN >= TARE_ACT_HRA_INI FROM TMTAREAS30 WHERE TABL_ID = $1", 101L));
      Assert.Equal(Stop, TaskState(101, 7));
      Assert.Equal(2, Audits("luis"));
   }

   /// <summary>
   /// With paralelo "N", starting task 8 stops the user's running activity on task 7. With "S",
   /// both keep playing and task 7 stays in the play state.
   /// </summary>
   [Theory]
   [InlineData(102, "N", "7 1 S marta, 8 1 P marta", Stop)]
   [InlineData(103, "S", "7 1 P marta, 8 1 P marta", Play)]
   public void OnlyParaleloNStopsTheUsersOtherTask( long board, string paralelo, string activities, long firstTaskState )
   {
      Board(board, paralelo, "marta");
      var context = LoggedIn("marta");
      Run(context, board, 7, "Uno");
      Run(context, board, 8, "Dos");
      Assert.Equal(activities, Activities(board));
      Assert.Equal(firstTaskState, TaskState(board, 7));
   }

   [Fact]
   public void WithoutSessionNorCookiesNothingIsWritten( )
   {
      Board(104, "N", "nadie");
      // A fresh context with neither the session value nor any cookies.
      Assert.Equal(new[] { "Se perdió la sesión del usuario, por favor vuelva a conectarse [[danger]]" }, Run(Db.Context(), 104, 7, "Uno"));
      Assert.Equal("", Activities(104));
   }

   [Fact]
   public void WithoutSessionTheCookiesUserStartsIt( )
   {
      Board(105, "N", "pedro");
      Db.User("pedro", "clave5", "Pedro Gil");
      var context = Db.Context();
      // An upper-case user in the cookie still finds "pedro", and the activity is recorded under
      // the stored spelling.
      context.Cookies["USUA_USUARIO"] = "PEDRO";
      context.Cookies["USUA_CLAVE"] = "clave5";
      Run(context, 105, 7, "Uno");
      Assert.Equal("7 1 P pedro", Activities(105));
      Assert.Equal(1, Audits("pedro"));
   }

   [Fact]
   public void TooLongDescriptionGivesDangerMessageAndNoActivity( )
   {
      Board(106, "N", "luis");
      // A 101-character description is expected to be refused: one danger message, no activity,
      // and the task state left at 0.
      string[] messages = Run(LoggedIn("luis"), 106, 7, new string('x', 101));
      Assert.EndsWith("[[danger]]", Assert.Single(messages));
      Assert.Equal("", Activities(106));
      Assert.Equal(0, TaskState(106, 7));
   }
}
