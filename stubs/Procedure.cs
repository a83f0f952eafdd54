// Stands in for the runtime's base class of the procedures in src/. Written from its callers.
using System.Globalization;
using System.Threading;
using GeneXus.Application;
using GeneXus.Utils;

namespace GeneXus.Procedure {
   public abstract class GXProcedure {
      static readonly object queueLock = new();
      static int queued;

      protected IGxContext context;
      protected bool IsMain;

      protected msglist GX_msglist => context.GX_msglist;

      public virtual void initialize( ) { }

      public virtual void cleanup( ) { }

      // Ends nothing: the host lives on.
      protected void exitApplication( ) { }

      // Runs the callback under the caller's culture, and counts it as queued work until it ends.
      protected WaitCallback PropagateCulture( WaitCallback callback )
      {
         CultureInfo culture = CultureInfo.CurrentCulture;
         CultureInfo uiCulture = CultureInfo.CurrentUICulture;
         lock ( queueLock )
            queued++;
         return state => {
            try
            {
               CultureInfo.CurrentCulture = culture;
               CultureInfo.CurrentUICulture = uiCulture;
               callback(state);
            }
            finally
            {
               lock ( queueLock )
               {
                  queued--;
                  Monitor.PulseAll(queueLock);
               }
            }
         };
      }

      // Lets the host wait until all the work queued through PropagateCulture has ended.
      public static void WaitForQueuedWork( )
      {
         lock ( queueLock )
            while ( queued > 0 )
               Monitor.Wait(queueLock);
      }
   }
}
