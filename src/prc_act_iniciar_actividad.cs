/*
 * Starts or stops a user's activity on a task, writing activity rows to TMTAREAS30 and the task
 * state to TMTAREAS10. execute or executeSubmit stores the inputs, initialize builds the data
 * store provider, and executePrivate takes the user code from the web session, trying a cookie
 * login when it is empty. IniciarActividad reads the PLAY and STOP state values and the parallel
 * flag for the TABL_ID. BuscarActividad then stops this user's running activities on the task or,
 * when there are none, CrearActividad inserts a new one. HayLanzamiento writes each state change
 * from shared Gx fields, cleanup commits once, and the helper class holds the SQL and cursor
 * bindings.
 */
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
using System.Data;
using System.Threading;
namespace GeneXus.Programs {
   public class prc_act_iniciar_actividad : GXProcedure {
      /// <summary>
      /// Standalone entry: it creates its own context and loads the data stores, and IsMain true
      /// makes cleanup close the connections. executeSubmit builds its background instance with
      /// this constructor.
      /// </summary>
      public prc_act_iniciar_actividad( )
      {
         context = new GxContext();
         DataStoreUtil.LoadDataStores( context);
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("TemaAdminLTE");
      }

      /// <summary>
      /// Runs inside a caller's context. IsMain false means cleanup commits but leaves that
      /// context's connections open.
      /// </summary>
      public prc_act_iniciar_actividad( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// Synchronous entry. The inputs are copied before initialize, which does not touch them.
      /// initialize creates pr_default and the session handle that executePrivate needs, so it must
      /// run before executePrivate.
      /// </summary>
      public void execute( long aP0_TABL_ID ,
                           long aP1_TARE_ID ,
                           string aP2_TARE_ACT_DESCRIPCION )
      {
         this.AV9TABL_ID = aP0_TABL_ID;
         this.AV8TARE_ID = aP1_TARE_ID;
         this.AV19TARE_ACT_DESCRIPCION = aP2_TARE_ACT_DESCRIPCION;
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Runs the same work on a thread-pool thread and returns at once. The work runs on a new
      /// instance built with the standalone constructor, so it has its own context, seeded from the
      /// caller's through SetSubmitInitialConfig, and IsMain is true. The inputs are set and
      /// initialize is called on that instance before it is queued, and this instance's own fields
      /// are left untouched.
      /// </summary>
      public void executeSubmit( long aP0_TABL_ID ,
                                 long aP1_TARE_ID ,
                                 string aP2_TARE_ACT_DESCRIPCION )
      {
         prc_act_iniciar_actividad objprc_act_iniciar_actividad;
         objprc_act_iniciar_actividad = new prc_act_iniciar_actividad();
         objprc_act_iniciar_actividad.AV9TABL_ID = aP0_TABL_ID;
         objprc_act_iniciar_actividad.AV8TARE_ID = aP1_TARE_ID;
         objprc_act_iniciar_actividad.AV19TARE_ACT_DESCRIPCION = aP2_TARE_ACT_DESCRIPCION;
         objprc_act_iniciar_actividad.context.SetSubmitInitialConfig(context);
         objprc_act_iniciar_actividad.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objprc_act_iniciar_actividad);
      }

      /// <summary>
      /// Thread-pool callback whose state object is the instance queued by executeSubmit. An
      /// exception is written to the event log under "Design" and then rethrown unchanged.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((prc_act_iniciar_actividad)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // The user code comes from the session key "SES_CODIGO_USUARIO". RTrim makes a value of
         // only spaces count as empty, which sends the call to the cookie login branch.
         AV18USUARIO = AV17WEBSESSION.Get("SES_CODIGO_USUARIO");
         if ( ! string.IsNullOrEmpty(StringUtil.RTrim( AV18USUARIO)) )
         {
            IniciarActividad ();
            if ( returnInSub )
            {
               cleanup();
               return;
            }
         }
         else
         {
            // With no session user, prc_act_logueo_desde_cookis is tried. A code of 0 is treated
            // as success and anything else as a lost session.
            new prc_act_logueo_desde_cookis(context ).execute( out  AV24coderror, out  AV23msgerror) ;
            if ( AV24coderror == 0 )
            {
               // The session is read again after the login call, so a user code stored there by
               // that call is the one the queries use.
               AV18USUARIO = AV17WEBSESSION.Get("SES_CODIGO_USUARIO");
               IniciarActividad ();
               if ( returnInSub )
               {
                  cleanup();
                  return;
               }
            }
            else
            {
               // A failed login ends the call with only this message. No query runs, and cleanup
               // still commits, with nothing written by this call.
               GX_msglist.addItem("Se perdió la sesión del usuario, por favor vuelva a conectarse [[danger]]");
               cleanup();
               return;
            }
         }
         // Every path through executePrivate ends in exactly one cleanup call.
         cleanup();
      }

      /// <summary>
      /// Loads the per-TABL_ID settings and hands off to BuscarActividad. An exception thrown in
      /// BuscarActividad itself lands in the catch below, while CrearActividad handles its own.
      /// </summary>
      protected void IniciarActividad( )
      {
         try
         {
            /* Using cursor P002L2 */
            pr_default.execute(0, new Object[] {AV9TABL_ID});
            // Status 101 ends the read loop, so with no TMTAREAS10 row for the TABL_ID the body
            // never runs. AV16TARE_ESTADO_PLAY and AV15TARE_ESTADO_STOP then keep their earlier
            // values (0 on a fresh instance) and AV20TARE_ADMI_PARALELO keeps the "" set by
            // initialize. Later state writes therefore store those values, and the "N" branch in
            // CrearActividad is skipped.
            while ( (pr_default.getStatus(0) != 101) )
            {
               A71TABL_ID = P002L2_A71TABL_ID[0];
               A602TARE_ESTADO_PLAY = P002L2_A602TARE_ESTADO_PLAY[0];
               n602TARE_ESTADO_PLAY = P002L2_n602TARE_ESTADO_PLAY[0];
               A603TARE_ESTADO_STOP = P002L2_A603TARE_ESTADO_STOP[0];
               n603TARE_ESTADO_STOP = P002L2_n603TARE_ESTADO_STOP[0];
               A591TARE_ADMI_PARALELO = P002L2_A591TARE_ADMI_PARALELO[0];
               n591TARE_ADMI_PARALELO = P002L2_n591TARE_ADMI_PARALELO[0];
               // Only the first row's PLAY and STOP state values and parallel flag are kept, in AV
               // fields that later routines read; the break stops after that row.
               AV16TARE_ESTADO_PLAY = A602TARE_ESTADO_PLAY;
               AV15TARE_ESTADO_STOP = A603TARE_ESTADO_STOP;
               AV20TARE_ADMI_PARALELO = A591TARE_ADMI_PARALELO;
               /* Exiting from a For First loop. */
               break;
            }
            // Cursor 0 is closed before BuscarActividad opens cursor 1.
            pr_default.close(0);
            BuscarActividad ();
            if (returnInSub) return;
         }
         catch ( Exception e )
         {
            // Any exception in the routine is turned into a "danger" message instead of being
            // raised. What the routine wrote is rolled back, so the commit in cleanup keeps none
            // of it.
            AV23msgerror = e.Message;
            GX_msglist.addItem(AV23msgerror+"[[danger]]");
            context.RollbackDataStores("prc_act_iniciar_actividad",pr_default);
         }
      }

      /// <summary>
      /// Stops every activity of this user on this task that has status 'P', setting its end time
      /// and status 'S' and moving the task to the STOP state. Each stopped row gets a warning
      /// message and an audit entry. The routine falls through to CrearActividad only when no row
      /// matched.
      /// </summary>
      protected void BuscarActividad( )
      {
         // Reset on each call so that a previous run on the same instance cannot suppress
         // CrearActividad.
         runningFound = 0;
         /* Using cursor P002L3 */
         pr_default.execute(1, new Object[] {AV18USUARIO, AV9TABL_ID, AV8TARE_ID});
         // P002L3 compares the user code with UPPER on both sides, so "abc" and "ABC" match the
         // same rows. It also requires status 'P', the same TABL_ID and the same TARE_ID.
         while ( (pr_default.getStatus(1) != 101) )
         {
            A583TARE_ACT_ESTADO_PLAY = P002L3_A583TARE_ACT_ESTADO_PLAY[0];
            n583TARE_ACT_ESTADO_PLAY = P002L3_n583TARE_ACT_ESTADO_PLAY[0];
            A131TARE_ACT_USUARIO = P002L3_A131TARE_ACT_USUARIO[0];
            n131TARE_ACT_USUARIO = P002L3_n131TARE_ACT_USUARIO[0];
            A122TARE_ID = P002L3_A122TARE_ID[0];
            A71TABL_ID = P002L3_A71TABL_ID[0];
            A134TARE_ACT_HRA_FIN = P002L3_A134TARE_ACT_HRA_FIN[0];
            n134TARE_ACT_HRA_FIN = P002L3_n134TARE_ACT_HRA_FIN[0];
            A598TARE_DESCRIPCION = P002L3_A598TARE_DESCRIPCION[0];
            n598TARE_DESCRIPCION = P002L3_n598TARE_DESCRIPCION[0];
            A130TARE_ACT_ID = P002L3_A130TARE_ACT_ID[0];
            runningFound = 1;
            // The row is changed in the A fields first. The values reach the database only through
            // P002L4 below, keyed on the TABL_ID, TARE_ID and TARE_ACT_ID of the row just read,
            // and the null flags are set false so the values are bound instead of NULL.
            A134TARE_ACT_HRA_FIN = DateTimeUtil.ServerNow( context, pr_default);
            n134TARE_ACT_HRA_FIN = false;
            A583TARE_ACT_ESTADO_PLAY = "S";
            n583TARE_ACT_ESTADO_PLAY = false;
            GxTABL_ID = AV9TABL_ID;
            GxTARE_ID = AV8TARE_ID;
            // Stopping the activity also moves the task to the board's STOP state. HayLanzamiento
            // reads GxTABL_ID, GxTARE_ID and GxTARE_ESTADO, so all three must be set before each
            // call.
            GxTARE_ESTADO = AV15TARE_ESTADO_STOP;
            HayLanzamiento ();
            if ( returnInSub )
            {
               // Cursor 1 is closed before leaving early, so no open reader is left behind when
               // HayLanzamiento asks to return.
               pr_default.close(1);
               return;
            }
            // The message carries the task description from the TMTAREAS10 join. The audit entry
            // gets the session user code and name, this program's name and description set in
            // initialize, and the same message text.
            AV27AActDes = "Se ha detenido la actividad en la tarea <B>" + A598TARE_DESCRIPCION + "</B> [[warning]]";
            GX_msglist.addItem(AV27AActDes);
            AV26AActUsu = AV17WEBSESSION.Get("SES_CODIGO_USUARIO");
            AV25AActUsuNom = AV17WEBSESSION.Get("SES_NOMBRE_USUARIO");
            new pract_guardar_auditoria(context ).executeSubmit( AV26AActUsu, AV25AActUsuNom, AV33Pgmname, AV34Pgmdesc, AV27AActDes) ;
            /* Using cursor P002L4 */
            pr_default.execute(2, new Object[] {n583TARE_ACT_ESTADO_PLAY, A583TARE_ACT_ESTADO_PLAY, n134TARE_ACT_HRA_FIN, A134TARE_ACT_HRA_FIN, A71TABL_ID, A122TARE_ID, A130TARE_ACT_ID});
            pr_default.close(2);
            // After the update, TMTAREAS30 is flagged as changed in the data store's smart cache.
            dsDefault.SmartCacheProvider.SetUpdated("TMTAREAS30") ;
            // readNext moves on to the next running row. With two running activities on the task,
            // both are stopped and HayLanzamiento runs twice with the same STOP state.
            pr_default.readNext(1);
         }
         pr_default.close(1);
         // runningFound stays 0 only when P002L3 found no running ('P') activity of this user on
         // this task. Stopping and starting are exclusive in one call: a call that stops something
         // never creates a new activity.
         if ( runningFound == 0 )
         {
            CrearActividad ();
            if (returnInSub) return;
         }
      }

      /// <summary>
      /// Inserts the new running activity, moves the task to the PLAY state and reports it. When
      /// parallel work is not allowed, it also stops the user's running activities on the other
      /// tasks of the same TABL_ID. An exception anywhere here is caught below and rolls back the
      /// data store.
      /// </summary>
      protected void CrearActividad( )
      {
         try
         {
            // The new TARE_ACT_ID comes from prc_act_actividad_id for this TABL_ID and TARE_ID. It
            // is part of the row's key and of the event id built below.
            new prc_act_actividad_id(context ).execute( AV9TABL_ID, AV8TARE_ID, out  AV13TARE_ACT_ID) ;
            A71TABL_ID = AV9TABL_ID;
            A122TARE_ID = AV8TARE_ID;
            A130TARE_ACT_ID = AV13TARE_ACT_ID;
            A582TARE_ACT_DESCRIPCION = AV19TARE_ACT_DESCRIPCION;
            n582TARE_ACT_DESCRIPCION = false;
            // ServerNow is called separately for the start time, the registration date and the
            // event stamp, so the three values can differ slightly.
            A132TARE_ACT_HRA_INI = DateTimeUtil.ServerNow( context, pr_default);
            n132TARE_ACT_HRA_INI = false;
            A586TARE_ACT_FECHA_REG = DateTimeUtil.ServerNow( context, pr_default);
            n586TARE_ACT_FECHA_REG = false;
            // Status 'P' is what P002L3 and P002L7 look for, so a later call for the same user and
            // task finds this row and stops it.
            A133TARE_ACT_EST_REG = "A";
            n133TARE_ACT_EST_REG = false;
            A131TARE_ACT_USUARIO = AV18USUARIO;
            n131TARE_ACT_USUARIO = false;
            A583TARE_ACT_ESTADO_PLAY = "P";
            n583TARE_ACT_ESTADO_PLAY = false;
            // The server time string, in format "T", is stored in eventStamp and appended to the
            // event id below.
            new prc_act_cadena_fechahora(context ).execute( DateTimeUtil.ServerNow( context, pr_default), "T", out  eventStamp) ;
            // The event id is "10", then the board id, the task id, then the activity id, then the
            // server-time string from prc_act_cadena_fechahora with format "T". Each number goes
            // through Str(…,10,0) and Trim, so there is no padding. For example, board 5, task 7
            // and activity 3 give "10" + "5" + "7" + "3" + stamp, which is "10573" followed by the
            // stamp. The EVENTID parameter allows up to 200 characters.
            A584TARE_ACT_EVENTID = "10" + StringUtil.Trim( StringUtil.Str( AV9TABL_ID, 10, 0)) + StringUtil.Trim( StringUtil.Str( AV8TARE_ID, 10, 0)) + StringUtil.Trim( StringUtil.Str( AV13TARE_ACT_ID, 10, 0)) + eventStamp;
            n584TARE_ACT_EVENTID = false;
            /* Using cursor P002L5 */
            pr_default.execute(3, new Object[] {A71TABL_ID, A122TARE_ID, A130TARE_ACT_ID, n582TARE_ACT_DESCRIPCION, A582TARE_ACT_DESCRIPCION, n132TARE_ACT_HRA_INI, A132TARE_ACT_HRA_INI, n586TARE_ACT_FECHA_REG, A586TARE_ACT_FECHA_REG, n133TARE_ACT_EST_REG, A133TARE_ACT_EST_REG, n131TARE_ACT_USUARIO, A131TARE_ACT_USUARIO, n583TARE_ACT_ESTADO_PLAY, A583TARE_ACT_ESTADO_PLAY, n584TARE_ACT_EVENTID, A584TARE_ACT_EVENTID});
            pr_default.close(3);
            dsDefault.SmartCacheProvider.SetUpdated("TMTAREAS30") ;
            // After the insert, status 1 on cursor 3 sets Gx_err to 1 with the "GXM_noupdate"
            // message text, and any other status clears both. The insert itself runs inside
            // SAVEPOINT gxupdate with the GX_ROLLBACKSAVEPOINT mask.
            if ( (pr_default.getStatus(3) == 1) )
            {
               context.Gx_err = 1;
               Gx_emsg = context.GetMessage( "GXM_noupdate", "");
            }
            else
            {
               context.Gx_err = 0;
               Gx_emsg = "";
            }
            // The task moves to the PLAY state read by IniciarActividad. The Gx fields are set
            // just before HayLanzamiento, which reads them.
            GxTABL_ID = AV9TABL_ID;
            GxTARE_ID = AV8TARE_ID;
            GxTARE_ESTADO = AV16TARE_ESTADO_PLAY;
            HayLanzamiento ();
            if (returnInSub) return;
            /* Using cursor P002L6 */
            pr_default.execute(4, new Object[] {AV9TABL_ID, AV8TARE_ID});
            // P002L6 reads the task description for the success message, and only its first row is
            // used. With no TMTAREAS10 row for the pair, no message or audit entry is made,
            // although the activity was inserted.
            while ( (pr_default.getStatus(4) != 101) )
            {
               A122TARE_ID = P002L6_A122TARE_ID[0];
               A71TABL_ID = P002L6_A71TABL_ID[0];
               A598TARE_DESCRIPCION = P002L6_A598TARE_DESCRIPCION[0];
               n598TARE_DESCRIPCION = P002L6_n598TARE_DESCRIPCION[0];
               AV27AActDes = "Se ha iniciado una actividad en la tarea <B>" + A598TARE_DESCRIPCION + "</B> [[success]]";
               GX_msglist.addItem(AV27AActDes);
               AV26AActUsu = AV17WEBSESSION.Get("SES_CODIGO_USUARIO");
               AV25AActUsuNom = AV17WEBSESSION.Get("SES_NOMBRE_USUARIO");
               new pract_guardar_auditoria(context ).executeSubmit( AV26AActUsu, AV25AActUsuNom, AV33Pgmname, AV34Pgmdesc, AV27AActDes) ;
               /* Exiting from a For First loop. */
               break;
            }
            pr_default.close(4);
            // Only a flag equal to "N" stops other activities. Any other value, such as "S" or the
            // "" left when no settings row was found, leaves the user's activities on other tasks
            // running.
            if ( StringUtil.StrCmp(AV20TARE_ADMI_PARALELO, "N") == 0 )
            {
               /* Using cursor P002L7 */
               pr_default.execute(5, new Object[] {AV18USUARIO, AV9TABL_ID, AV8TARE_ID});
               // P002L7 is P002L3 with TARE_ID <> instead of =. It finds this user's running
               // activities on the other tasks of the TABL_ID and never the row just inserted.
               while ( (pr_default.getStatus(5) != 101) )
               {
                  A583TARE_ACT_ESTADO_PLAY = P002L7_A583TARE_ACT_ESTADO_PLAY[0];
                  n583TARE_ACT_ESTADO_PLAY = P002L7_n583TARE_ACT_ESTADO_PLAY[0];
                  A122TARE_ID = P002L7_A122TARE_ID[0];
                  A131TARE_ACT_USUARIO = P002L7_A131TARE_ACT_USUARIO[0];
                  n131TARE_ACT_USUARIO = P002L7_n131TARE_ACT_USUARIO[0];
                  A71TABL_ID = P002L7_A71TABL_ID[0];
                  A134TARE_ACT_HRA_FIN = P002L7_A134TARE_ACT_HRA_FIN[0];
                  n134TARE_ACT_HRA_FIN = P002L7_n134TARE_ACT_HRA_FIN[0];
                  A598TARE_DESCRIPCION = P002L7_A598TARE_DESCRIPCION[0];
                  n598TARE_DESCRIPCION = P002L7_n598TARE_DESCRIPCION[0];
                  A130TARE_ACT_ID = P002L7_A130TARE_ACT_ID[0];
                  A134TARE_ACT_HRA_FIN = DateTimeUtil.ServerNow( context, pr_default);
                  n134TARE_ACT_HRA_FIN = false;
                  A583TARE_ACT_ESTADO_PLAY = "S";
                  n583TARE_ACT_ESTADO_PLAY = false;
                  GxTABL_ID = AV9TABL_ID;
                  // GxTARE_ID takes the task of the row being stopped, not AV8TARE_ID, so the STOP
                  // state goes to that other task. For example, starting on task 7 while task 4
                  // runs stops the task 4 activity and sets task 4 to the STOP state, while task 7
                  // keeps PLAY.
                  GxTARE_ID = A122TARE_ID;
                  GxTARE_ESTADO = AV15TARE_ESTADO_STOP;
                  HayLanzamiento ();
                  if ( returnInSub )
                  {
                     // Cursor 5 is closed before leaving early, as in BuscarActividad.
                     pr_default.close(5);
                     return;
                  }
                  AV27AActDes = "Se ha detenido la actividad en la tarea <B>" + A598TARE_DESCRIPCION + "</B> [[warning]]";
                  GX_msglist.addItem(AV27AActDes);
                  AV26AActUsu = AV17WEBSESSION.Get("SES_CODIGO_USUARIO");
                  AV25AActUsuNom = AV17WEBSESSION.Get("SES_NOMBRE_USUARIO");
                  new pract_guardar_auditoria(context ).executeSubmit( AV26AActUsu, AV25AActUsuNom, AV33Pgmname, AV34Pgmdesc, AV27AActDes) ;
                  /* Using cursor P002L8 */
                  pr_default.execute(6, new Object[] {n583TARE_ACT_ESTADO_PLAY, A583TARE_ACT_ESTADO_PLAY, n134TARE_ACT_HRA_FIN, A134TARE_ACT_HRA_FIN, A71TABL_ID, A122TARE_ID, A130TARE_ACT_ID});
                  pr_default.close(6);
                  dsDefault.SmartCacheProvider.SetUpdated("TMTAREAS30") ;
                  // Advances to the next running activity on another task, so all of them are
                  // stopped in one call.
                  pr_default.readNext(5);
               }
               pr_default.close(5);
            }
         }
         catch ( Exception e )
         {
            // The same applies here: the message is shown, and the changes made before the
            // exception are rolled back.
            AV23msgerror = e.Message;
            GX_msglist.addItem(AV23msgerror+"[[danger]]");
            context.RollbackDataStores("prc_act_iniciar_actividad",pr_default);
         }
      }

      /// <summary>
      /// Writes GxTARE_ESTADO into TARE_ESTADO of the TMTAREAS10 row keyed by GxTABL_ID and
      /// GxTARE_ID. n123TARE_ESTADO is not assigned in this class, so it stays false and the value
      /// is always bound rather than NULL.
      /// </summary>
      protected void HayLanzamiento( )
      {
         /* Using cursor P002L9 */
         pr_default.execute(7, new Object[] {n123TARE_ESTADO, GxTARE_ESTADO, GxTABL_ID, GxTARE_ID});
         pr_default.close(7);
         // TMTAREAS10 is flagged as changed in the smart cache after each state write.
         dsDefault.SmartCacheProvider.SetUpdated("TMTAREAS10") ;
      }

      public override void cleanup( )
      {
         // All updates and the insert of one call are committed together here, once, at the end.
         // If an exception was caught in IniciarActividad or CrearActividad, they were rolled back
         // there.
         context.CommitDataStores("prc_act_iniciar_actividad",pr_default);
         CloseOpenCursors();
         if ( IsMain )
         {
            // Only a standalone instance closes the connections: the one built by the
            // parameterless constructor, or executeSubmit's background instance. An instance run
            // in a caller's context leaves them to the caller.
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Prepares one call: it clears the strings, takes the web session and allocates the
      /// one-element buffers that getResults fills for each row read. It then builds pr_default
      /// with those buffers in cursor order.
      /// </summary>
      public override void initialize( )
      {
         AV18USUARIO = "";
         AV17WEBSESSION = context.GetSession();
         AV23msgerror = "";
         P002L2_A71TABL_ID = new long[1] ;
         P002L2_A602TARE_ESTADO_PLAY = new long[1] ;
         P002L2_n602TARE_ESTADO_PLAY = new bool[] {false} ;
         P002L2_A603TARE_ESTADO_STOP = new long[1] ;
         P002L2_n603TARE_ESTADO_STOP = new bool[] {false} ;
         P002L2_A591TARE_ADMI_PARALELO = new string[] {""} ;
         P002L2_n591TARE_ADMI_PARALELO = new bool[] {false} ;
         A591TARE_ADMI_PARALELO = "";
         AV20TARE_ADMI_PARALELO = "";
         P002L3_A583TARE_ACT_ESTADO_PLAY = new string[] {""} ;
         P002L3_n583TARE_ACT_ESTADO_PLAY = new bool[] {false} ;
         P002L3_A131TARE_ACT_USUARIO = new string[] {""} ;
         P002L3_n131TARE_ACT_USUARIO = new bool[] {false} ;
         P002L3_A122TARE_ID = new long[1] ;
         P002L3_A71TABL_ID = new long[1] ;
         P002L3_A134TARE_ACT_HRA_FIN = new DateTime[] {DateTime.MinValue} ;
         P002L3_n134TARE_ACT_HRA_FIN = new bool[] {false} ;
         P002L3_A598TARE_DESCRIPCION = new string[] {""} ;
         P002L3_n598TARE_DESCRIPCION = new bool[] {false} ;
         P002L3_A130TARE_ACT_ID = new long[1] ;
         A583TARE_ACT_ESTADO_PLAY = "";
         A131TARE_ACT_USUARIO = "";
         A134TARE_ACT_HRA_FIN = DateTime.MinValue;
         A598TARE_DESCRIPCION = "";
         AV27AActDes = "";
         AV26AActUsu = "";
         AV25AActUsuNom = "";
         AV33Pgmname = "";
         AV34Pgmdesc = "";
         A582TARE_ACT_DESCRIPCION = "";
         A132TARE_ACT_HRA_INI = DateTime.MinValue;
         A586TARE_ACT_FECHA_REG = DateTime.MinValue;
         A133TARE_ACT_EST_REG = "";
         A584TARE_ACT_EVENTID = "";
         eventStamp = "";
         Gx_emsg = "";
         P002L6_A122TARE_ID = new long[1] ;
         P002L6_A71TABL_ID = new long[1] ;
         P002L6_A598TARE_DESCRIPCION = new string[] {""} ;
         P002L6_n598TARE_DESCRIPCION = new bool[] {false} ;
         P002L7_A583TARE_ACT_ESTADO_PLAY = new string[] {""} ;
         P002L7_n583TARE_ACT_ESTADO_PLAY = new bool[] {false} ;
         P002L7_A122TARE_ID = new long[1] ;
         P002L7_A131TARE_ACT_USUARIO = new string[] {""} ;
         P002L7_n131TARE_ACT_USUARIO = new bool[] {false} ;
         P002L7_A71TABL_ID = new long[1] ;
         P002L7_A134TARE_ACT_HRA_FIN = new DateTime[] {DateTime.MinValue} ;
         P002L7_n134TARE_ACT_HRA_FIN = new bool[] {false} ;
         P002L7_A598TARE_DESCRIPCION = new string[] {""} ;
         P002L7_n598TARE_DESCRIPCION = new bool[] {false} ;
         P002L7_A130TARE_ACT_ID = new long[1] ;
         // The eight buffer groups follow the cursor indexes 0 to 7 used by pr_default.execute and
         // getResults. The update and insert cursors (2, 3, 6, 7) get empty groups because they
         // return no rows. A group placed out of order would make getResults cast into the wrong
         // array.
         pr_default = new DataStoreProvider(context, new prc_act_iniciar_actividad__default(),
            new Object[][] {
                new Object[] {
               P002L2_A71TABL_ID, P002L2_A602TARE_ESTADO_PLAY, P002L2_n602TARE_ESTADO_PLAY, P002L2_A603TARE_ESTADO_STOP, P002L2_n603TARE_ESTADO_STOP, P002L2_A591TARE_ADMI_PARALELO, P002L2_n591TARE_ADMI_PARALELO
               }
               , new Object[] {
               P002L3_A583TARE_ACT_ESTADO_PLAY, P002L3_n583TARE_ACT_ESTADO_PLAY, P002L3_A131TARE_ACT_USUARIO, P002L3_n131TARE_ACT_USUARIO, P002L3_A122TARE_ID, P002L3_A71TABL_ID, P002L3_A134TARE_ACT_HRA_FIN, P002L3_n134TARE_ACT_HRA_FIN, P002L3_A598TARE_DESCRIPCION, P002L3_n598TARE_DESCRIPCION,
               P002L3_A130TARE_ACT_ID
               }
               , new Object[] {
               }
               , new Object[] {
               }
               , new Object[] {
               P002L6_A122TARE_ID, P002L6_A71TABL_ID, P002L6_A598TARE_DESCRIPCION, P002L6_n598TARE_DESCRIPCION
               }
               , new Object[] {
               P002L7_A583TARE_ACT_ESTADO_PLAY, P002L7_n583TARE_ACT_ESTADO_PLAY, P002L7_A122TARE_ID, P002L7_A131TARE_ACT_USUARIO, P002L7_n131TARE_ACT_USUARIO, P002L7_A71TABL_ID, P002L7_A134TARE_ACT_HRA_FIN, P002L7_n134TARE_ACT_HRA_FIN, P002L7_A598TARE_DESCRIPCION, P002L7_n598TARE_DESCRIPCION,
               P002L7_A130TARE_ACT_ID
               }
               , new Object[] {
               }
               , new Object[] {
               }
            }
         );
         // Program name and description for every audit entry, overwriting the "" set above.
         AV34Pgmdesc = "prc_act_iniciar_actividad";
         AV33Pgmname = "prc_act_iniciar_actividad";
         context.Gx_err = 0;
      }

      /// <summary>
      /// Becomes 1 once BuscarActividad has stopped at least one running activity in this call; 0
      /// sends the call to CrearActividad.
      /// </summary>
      private short runningFound ;
      private int AV24coderror ;
      private long AV9TABL_ID ;
      private long AV8TARE_ID ;
      private long A71TABL_ID ;
      private long A602TARE_ESTADO_PLAY ;
      private long A603TARE_ESTADO_STOP ;
      private long AV16TARE_ESTADO_PLAY ;
      private long AV15TARE_ESTADO_STOP ;
      private long A122TARE_ID ;
      private long A130TARE_ACT_ID ;
      /// <summary>
      /// GxTABL_ID, GxTARE_ID and GxTARE_ESTADO are the inputs of HayLanzamiento, set by each
      /// caller just before the call.
      /// </summary>
      private long GxTABL_ID ;
      private long GxTARE_ID ;
      private long GxTARE_ESTADO ;
      private long AV13TARE_ACT_ID ;
      private string AV33Pgmname ;
      private string AV34Pgmdesc ;
      private string eventStamp ;
      private string Gx_emsg ;
      private DateTime A134TARE_ACT_HRA_FIN ;
      private DateTime A132TARE_ACT_HRA_INI ;
      private DateTime A586TARE_ACT_FECHA_REG ;
      /// <summary>
      /// Checked after each routine call to leave early; a caller with an open cursor closes it
      /// before returning.
      /// </summary>
      private bool returnInSub ;
      private bool n602TARE_ESTADO_PLAY ;
      private bool n603TARE_ESTADO_STOP ;
      private bool n591TARE_ADMI_PARALELO ;
      private bool n583TARE_ACT_ESTADO_PLAY ;
      private bool n131TARE_ACT_USUARIO ;
      private bool n134TARE_ACT_HRA_FIN ;
      private bool n598TARE_DESCRIPCION ;
      private bool n582TARE_ACT_DESCRIPCION ;
      private bool n132TARE_ACT_HRA_INI ;
      private bool n586TARE_ACT_FECHA_REG ;
      private bool n133TARE_ACT_EST_REG ;
      private bool n584TARE_ACT_EVENTID ;
      private bool n123TARE_ESTADO ;
      private string AV19TARE_ACT_DESCRIPCION ;
      private string AV18USUARIO ;
      private string AV23msgerror ;
      private string A591TARE_ADMI_PARALELO ;
      private string AV20TARE_ADMI_PARALELO ;
      private string A583TARE_ACT_ESTADO_PLAY ;
      private string A131TARE_ACT_USUARIO ;
      private string A598TARE_DESCRIPCION ;
      private string AV27AActDes ;
      private string AV26AActUsu ;
      private string AV25AActUsuNom ;
      private string A582TARE_ACT_DESCRIPCION ;
      private string A133TARE_ACT_EST_REG ;
      private string A584TARE_ACT_EVENTID ;
      private GeneXus.Http.IGxSession AV17WEBSESSION ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      /// <summary>
      /// Single-slot arrays are the row buffers for cursors 0, 1, 4 and 5. getResults writes index
      /// 0 for each row fetched, and the n arrays hold the matching null flags.
      /// </summary>
      private long[] P002L2_A71TABL_ID ;
      private long[] P002L2_A602TARE_ESTADO_PLAY ;
      private bool[] P002L2_n602TARE_ESTADO_PLAY ;
      private long[] P002L2_A603TARE_ESTADO_STOP ;
      private bool[] P002L2_n603TARE_ESTADO_STOP ;
      private string[] P002L2_A591TARE_ADMI_PARALELO ;
      private bool[] P002L2_n591TARE_ADMI_PARALELO ;
      private string[] P002L3_A583TARE_ACT_ESTADO_PLAY ;
      private bool[] P002L3_n583TARE_ACT_ESTADO_PLAY ;
      private string[] P002L3_A131TARE_ACT_USUARIO ;
      private bool[] P002L3_n131TARE_ACT_USUARIO ;
      private long[] P002L3_A122TARE_ID ;
      private long[] P002L3_A71TABL_ID ;
      private DateTime[] P002L3_A134TARE_ACT_HRA_FIN ;
      private bool[] P002L3_n134TARE_ACT_HRA_FIN ;
      private string[] P002L3_A598TARE_DESCRIPCION ;
      private bool[] P002L3_n598TARE_DESCRIPCION ;
      private long[] P002L3_A130TARE_ACT_ID ;
      private long[] P002L6_A122TARE_ID ;
      private long[] P002L6_A71TABL_ID ;
      private string[] P002L6_A598TARE_DESCRIPCION ;
      private bool[] P002L6_n598TARE_DESCRIPCION ;
      private string[] P002L7_A583TARE_ACT_ESTADO_PLAY ;
      private bool[] P002L7_n583TARE_ACT_ESTADO_PLAY ;
      private long[] P002L7_A122TARE_ID ;
      private string[] P002L7_A131TARE_ACT_USUARIO ;
      private bool[] P002L7_n131TARE_ACT_USUARIO ;
      private long[] P002L7_A71TABL_ID ;
      private DateTime[] P002L7_A134TARE_ACT_HRA_FIN ;
      private bool[] P002L7_n134TARE_ACT_HRA_FIN ;
      private string[] P002L7_A598TARE_DESCRIPCION ;
      private bool[] P002L7_n598TARE_DESCRIPCION ;
      private long[] P002L7_A130TARE_ACT_ID ;
   }

   /// <summary>
   /// Cursor table for the procedure. getCursors lists eight cursors whose positions are the
   /// indexes used by pr_default.execute, getResults and setParameters. cursorDefinitions holds
   /// their SQL and parameter layouts.
   /// </summary>
   public class prc_act_iniciar_actividad__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         // ForEachCursor serves the four SELECTs, and UpdateCursor serves the three UPDATEs and
         // the INSERT.
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
         ,new UpdateCursor(def[2])
         ,new UpdateCursor(def[3])
         ,new ForEachCursor(def[4])
         ,new ForEachCursor(def[5])
         ,new UpdateCursor(def[6])
         ,new UpdateCursor(def[7])
       };
    }

    /// <summary>
    /// Static, so the definitions are built by the first instance and shared by all later ones.
    /// </summary>
    private static CursorDef[] def;

    private void cursorDefinitions( )
    {
       // The null check makes cursorDefinitions build def once; later calls return at once.
       if ( def != null )
        return;
       Object[] prmP002L2;
       prmP002L2 = new Object[] {
       new ParDef("AV9TABL_ID",GXType.Int64,10,0)
       };
       Object[] prmP002L3;
       prmP002L3 = new Object[] {
       new ParDef("AV18USUARIO",GXType.VarChar,20,0) ,
       new ParDef("AV9TABL_ID",GXType.Int64,10,0) ,
       new ParDef("AV8TARE_ID",GXType.Int64,10,0)
       };
       // prmP002L4 and prmP002L8 have the same layout because P002L4 and P002L8 run the same
       // UPDATE: status, end time, then the three key columns.
       Object[] prmP002L4;
       prmP002L4 = new Object[] {
       new ParDef("TARE_ACT_ESTADO_PLAY",GXType.Char,1,0){Nullable=true} ,
       new ParDef("TARE_ACT_HRA_FIN",GXType.DateTime,8,5){Nullable=true} ,
       new ParDef("TABL_ID",GXType.Int64,10,0) ,
       new ParDef("TARE_ID",GXType.Int64,10,0) ,
       new ParDef("TARE_ACT_ID",GXType.Int64,10,0)
       };
       // Parameter order follows the INSERT's column list. TARE_ACT_USUARIO is Char 20 here, while
       // the lookups bind the user code as VarChar 20, and TARE_ACT_EVENTID allows 200.
       Object[] prmP002L5;
       prmP002L5 = new Object[] {
       new ParDef("TABL_ID",GXType.Int64,10,0) ,
       new ParDef("TARE_ID",GXType.Int64,10,0) ,
       new ParDef("TARE_ACT_ID",GXType.Int64,10,0) ,
       new ParDef("TARE_ACT_DESCRIPCION",GXType.VarChar,100,0){Nullable=true} ,
       new ParDef("TARE_ACT_HRA_INI",GXType.DateTime,8,5){Nullable=true} ,
       new ParDef("TARE_ACT_FECHA_REG",GXType.DateTime,8,5){Nullable=true} ,
       new ParDef("TARE_ACT_EST_REG",GXType.Char,1,0){Nullable=true} ,
       new ParDef("TARE_ACT_USUARIO",GXType.Char,20,0){Nullable=true} ,
       new ParDef("TARE_ACT_ESTADO_PLAY",GXType.Char,1,0){Nullable=true} ,
       new ParDef("TARE_ACT_EVENTID",GXType.Char,200,0){Nullable=true}
       };
       Object[] prmP002L6;
       prmP002L6 = new Object[] {
       new ParDef("AV9TABL_ID",GXType.Int64,10,0) ,
       new ParDef("AV8TARE_ID",GXType.Int64,10,0)
       };
       Object[] prmP002L7;
       prmP002L7 = new Object[] {
       new ParDef("AV18USUARIO",GXType.VarChar,20,0) ,
       new ParDef("AV9TABL_ID",GXType.Int64,10,0) ,
       new ParDef("AV8TARE_ID",GXType.Int64,10,0)
       };
       Object[] prmP002L8;
       prmP002L8 = new Object[] {
       new ParDef("TARE_ACT_ESTADO_PLAY",GXType.Char,1,0){Nullable=true} ,
       new ParDef("TARE_ACT_HRA_FIN",GXType.DateTime,8,5){Nullable=true} ,
       new ParDef("TABL_ID",GXType.Int64,10,0) ,
       new ParDef("TARE_ID",GXType.Int64,10,0) ,
       new ParDef("TARE_ACT_ID",GXType.Int64,10,0)
       };
       Object[] prmP002L9;
       prmP002L9 = new Object[] {
       new ParDef("TARE_ESTADO",GXType.Int64,10,0){Nullable=true} ,
       new ParDef("TABL_ID",GXType.Int64,10,0) ,
       new ParDef("TARE_ID",GXType.Int64,10,0)
       };
       // The position in this array is the cursor index, from P002L2 at 0 through P002L9 at 7.
       def= new CursorDef[] {
          new CursorDef("P002L2", "SELECT TABL_ID, TARE_ESTADO_PLAY, TARE_ESTADO_STOP, TARE_ADMI_PARALELO FROM TMTAREAS10 WHERE TABL_ID = :AV9TABL_ID ORDER BY TABL_ID ",true, GxErrorMask.GX_NOMASK, false, this,prmP002L2,1, GxCacheFrequency.OFF ,false,true )
         ,new CursorDef("P002L3", "SELECT T1.TARE_ACT_ESTADO_PLAY, T1.TARE_ACT_USUARIO, T1.TARE_ID, T1.TABL_ID, T1.TARE_ACT_HRA_FIN, T2.TARE_DESCRIPCION, T1.TARE_ACT_ID FROM (TMTAREAS30 T1 INNER JOIN TMTAREAS10 T2 ON T2.TABL_ID = T1.TABL_ID AND T2.TARE_ID = T1.TARE_ID) WHERE (UPPER(T1.TARE_ACT_USUARIO) = UPPER(:AV18USUARIO)) AND (T1.TARE_ACT_ESTADO_PLAY = 'P') AND (T1.TABL_ID = :AV9TABL_ID) AND (T1.TARE_ID = :AV8TARE_ID) ORDER BY T1.TABL_ID, T1.TARE_ACT_USUARIO, T1.TARE_ACT_ESTADO_PLAY ",true, GxErrorMask.GX_NOMASK, false, this,prmP002L3,1, GxCacheFrequency.OFF ,true,false )
         ,new CursorDef("P002L4", "UPDATE TMTAREAS30 SET TARE_ACT_ESTADO_PLAY=:TARE_ACT_ESTADO_PLAY, TARE_ACT_HRA_FIN=:TARE_ACT_HRA_FIN  WHERE TABL_ID = :TABL_ID AND TARE_ID = :TARE_ID AND TARE_ACT_ID = :TARE_ACT_ID", GxErrorMask.GX_NOMASK,prmP002L4)
         ,new CursorDef("P002L5", "SAVEPOINT gxupdate;INSERT INTO TMTAREAS30(TABL_ID, TARE_ID, TARE_ACT_ID, TARE_ACT_DESCRIPCION, TARE_ACT_HRA_INI, TARE_ACT_FECHA_REG, TARE_ACT_EST_REG, TARE_ACT_USUARIO, TARE_ACT_ESTADO_PLAY, TARE_ACT_EVENTID) VALUES(:TABL_ID, :TARE_ID, :TARE_ACT_ID, :TARE_ACT_DESCRIPCION, :TARE_ACT_HRA_INI, :TARE_ACT_FECHA_REG, :TARE_ACT_EST_REG, :TARE_ACT_USUARIO, :TARE_ACT_ESTADO_PLAY, :TARE_ACT_EVENTID);RELEASE SAVEPOINT gxupdate", GxErrorMask.GX_ROLLBACKSAVEPOINT | GxErrorMask.GX_NOMASK,prmP002L5)
         ,new CursorDef("P002L6", "SELECT TARE_ID, TABL_ID, TARE_DESCRIPCION FROM TMTAREAS10 WHERE TABL_ID = :AV9TABL_ID AND TARE_ID = :AV8TARE_ID ORDER BY TABL_ID, TARE_ID ",true, GxErrorMask.GX_NOMASK, false, this,prmP002L6,1, GxCacheFrequency.OFF ,false,true )
         ,new CursorDef("P002L7", "SELECT T1.TARE_ACT_ESTADO_PLAY, T1.TARE_ID, T1.TARE_ACT_USUARIO, T1.TABL_ID, T1.TARE_ACT_HRA_FIN, T2.TARE_DESCRIPCION, T1.TARE_ACT_ID FROM (TMTAREAS30 T1 INNER JOIN TMTAREAS10 T2 ON T2.TABL_ID = T1.TABL_ID AND T2.TARE_ID = T1.TARE_ID) WHERE (UPPER(T1.TARE_ACT_USUARIO) = UPPER(:AV18USUARIO)) AND (T1.TARE_ACT_ESTADO_PLAY = 'P') AND (T1.TABL_ID = :AV9TABL_ID) AND (T1.TARE_ID <> :AV8TARE_ID) ORDER BY T1.TABL_ID, T1.TARE_ACT_USUARIO, T1.TARE_ACT_ESTADO_PLAY ",true, GxErrorMask.GX_NOMASK, false, this,prmP002L7,1, GxCacheFrequency.OFF ,true,false )
         ,new CursorDef("P002L8", "UPDATE TMTAREAS30 SET TARE_ACT_ESTADO_PLAY=:TARE_ACT_ESTADO_PLAY, TARE_ACT_HRA_FIN=:TARE_ACT_HRA_FIN  WHERE TABL_ID = :TABL_ID AND TARE_ID = :TARE_ID AND TARE_ACT_ID = :TARE_ACT_ID", GxErrorMask.GX_NOMASK,prmP002L8)
         ,new CursorDef("P002L9", "UPDATE TMTAREAS10 SET TARE_ESTADO=:TARE_ESTADO  WHERE TABL_ID = :TABL_ID AND TARE_ID = :TARE_ID", GxErrorMask.GX_NOMASK,prmP002L9)
       };
    }

    /// <summary>
    /// Copies the current row into the buffers registered in initialize, one column per slot in
    /// SELECT order. wasNull is stored right after each nullable column. Only cursors 0, 1, 4 and 5
    /// return rows.
    /// </summary>
    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             // TARE_ADMI_PARALELO is read as varchar, and null flags are kept for the two state
             // columns and the flag.
             case 0 :
                ((long[]) buf[0])[0] = rslt.getLong(1);
                ((long[]) buf[1])[0] = rslt.getLong(2);
                ((bool[]) buf[2])[0] = rslt.wasNull(2);
                ((long[]) buf[3])[0] = rslt.getLong(3);
                ((bool[]) buf[4])[0] = rslt.wasNull(3);
                ((string[]) buf[5])[0] = rslt.getVarchar(4);
                ((bool[]) buf[6])[0] = rslt.wasNull(4);
                return;
             // getString(1, 1) and getString(2, 20) read the Char status and user columns with
             // lengths 1 and 20.
             case 1 :
                ((string[]) buf[0])[0] = rslt.getString(1, 1);
                ((bool[]) buf[1])[0] = rslt.wasNull(1);
                ((string[]) buf[2])[0] = rslt.getString(2, 20);
                ((bool[]) buf[3])[0] = rslt.wasNull(2);
                ((long[]) buf[4])[0] = rslt.getLong(3);
                ((long[]) buf[5])[0] = rslt.getLong(4);
                ((DateTime[]) buf[6])[0] = rslt.getGXDateTime(5);
                ((bool[]) buf[7])[0] = rslt.wasNull(5);
                ((string[]) buf[8])[0] = rslt.getVarchar(6);
                ((bool[]) buf[9])[0] = rslt.wasNull(6);
                ((long[]) buf[10])[0] = rslt.getLong(7);
                return;
             case 4 :
                ((long[]) buf[0])[0] = rslt.getLong(1);
                ((long[]) buf[1])[0] = rslt.getLong(2);
                ((string[]) buf[2])[0] = rslt.getVarchar(3);
                ((bool[]) buf[3])[0] = rslt.wasNull(3);
                return;
             // Same column set as cursor 1, but in P002L7's SELECT order, where TARE_ID comes
             // before TARE_ACT_USUARIO.
             case 5 :
                ((string[]) buf[0])[0] = rslt.getString(1, 1);
                ((bool[]) buf[1])[0] = rslt.wasNull(1);
                ((long[]) buf[2])[0] = rslt.getLong(2);
                ((string[]) buf[3])[0] = rslt.getString(3, 20);
                ((bool[]) buf[4])[0] = rslt.wasNull(3);
                ((long[]) buf[5])[0] = rslt.getLong(4);
                ((DateTime[]) buf[6])[0] = rslt.getGXDateTime(5);
                ((bool[]) buf[7])[0] = rslt.wasNull(5);
                ((string[]) buf[8])[0] = rslt.getVarchar(6);
                ((bool[]) buf[9])[0] = rslt.wasNull(6);
                ((long[]) buf[10])[0] = rslt.getLong(7);
                return;
       }
    }

    /// <summary>
    /// Binds parms from the Object arrays passed to pr_default.execute. For nullable columns the
    /// array holds the null flag first and the value next, so a flag of true binds NULL and the
    /// value is ignored.
    /// </summary>
    public void setParameters( int cursor ,
                               IFieldSetter stmt ,
                               Object[] parms )
    {
       switch ( cursor )
       {
             case 0 :
                stmt.SetParameter(1, (long)parms[0]);
                return;
             // The user code is bound as VarChar 20, matching the ParDef for P002L3 and P002L7.
             case 1 :
                stmt.setVarchar(1, (string)parms[0], 20, false);
                stmt.SetParameter(2, (long)parms[1]);
                stmt.SetParameter(3, (long)parms[2]);
                return;
             // parms[0] and [1] are the status flag and value, and [2] and [3] the end time flag
             // and value. [4] to [6] hold TABL_ID, TARE_ID and TARE_ACT_ID for the WHERE clause.
             case 2 :
                if ( (bool)parms[0] )
                {
                   stmt.setNull( 1 , SqlDbType.Char );
                }
                else
                {
                   stmt.setString(1, (string)parms[1], 1);
                }
                if ( (bool)parms[2] )
                {
                   stmt.setNull( 2 , SqlDbType.DateTime );
                }
                else
                {
                   stmt.setDateTime(2, (DateTime)parms[3], false);
                }
                stmt.SetParameter(3, (long)parms[4]);
                stmt.SetParameter(4, (long)parms[5]);
                stmt.SetParameter(5, (long)parms[6]);
                return;
             // Insert parameters start with the three key values. Seven flag/value pairs follow,
             // each flag at an odd index of parms from 3 to 15 with its value right after, bound
             // to positions 4 to 10.
             case 3 :
                stmt.SetParameter(1, (long)parms[0]);
                stmt.SetParameter(2, (long)parms[1]);
                stmt.SetParameter(3, (long)parms[2]);
                if ( (bool)parms[3] )
                {
                   stmt.setNull( 4 , SqlDbType.VarChar );
                }
                else
                {
                   stmt.setVarchar(4, (string)parms[4], 100, false);
                }
                if ( (bool)parms[5] )
                {
                   stmt.setNull( 5 , SqlDbType.DateTime );
                }
                else
                {
                   stmt.setDateTime(5, (DateTime)parms[6], false);
                }
                if ( (bool)parms[7] )
                {
                   stmt.setNull( 6 , SqlDbType.DateTime );
                }
                else
                {
                   stmt.setDateTime(6, (DateTime)parms[8], false);
                }
                if ( (bool)parms[9] )
                {
                   stmt.setNull( 7 , SqlDbType.Char );
                }
                else
                {
                   stmt.setString(7, (string)parms[10], 1);
                }
                if ( (bool)parms[11] )
                {
                   stmt.setNull( 8 , SqlDbType.Char );
                }
                else
                {
                   stmt.setString(8, (string)parms[12], 20);
                }
                if ( (bool)parms[13] )
                {
                   stmt.setNull( 9 , SqlDbType.Char );
                }
                else
                {
                   stmt.setString(9, (string)parms[14], 1);
                }
                if ( (bool)parms[15] )
                {
                   stmt.setNull( 10 , SqlDbType.Char );
                }
                else
                {
                   stmt.setString(10, (string)parms[16], 200);
                }
                return;
             case 4 :
                stmt.SetParameter(1, (long)parms[0]);
                stmt.SetParameter(2, (long)parms[1]);
                return;
             case 5 :
                stmt.setVarchar(1, (string)parms[0], 20, false);
                stmt.SetParameter(2, (long)parms[1]);
                stmt.SetParameter(3, (long)parms[2]);
                return;
             // Same bindings as case 2, for P002L8.
             case 6 :
                if ( (bool)parms[0] )
                {
                   stmt.setNull( 1 , SqlDbType.Char );
                }
                else
                {
                   stmt.setString(1, (string)parms[1], 1);
                }
                if ( (bool)parms[2] )
                {
                   stmt.setNull( 2 , SqlDbType.DateTime );
                }
                else
                {
                   stmt.setDateTime(2, (DateTime)parms[3], false);
                }
                stmt.SetParameter(3, (long)parms[4]);
                stmt.SetParameter(4, (long)parms[5]);
                stmt.SetParameter(5, (long)parms[6]);
                return;
             // A NULL TARE_ESTADO would be bound as Decimal; a value goes through SetParameter as
             // a long.
             case 7 :
                if ( (bool)parms[0] )
                {
                   stmt.setNull( 1 , SqlDbType.Decimal );
                }
                else
                {
                   stmt.SetParameter(1, (long)parms[1]);
                }
                stmt.SetParameter(2, (long)parms[2]);
                stmt.SetParameter(3, (long)parms[3]);
                return;
       }
    }

 }

}
