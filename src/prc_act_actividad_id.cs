/*
 * Gives the next activity number for one task of one board, read from TMTAREAS30 in the default
 * data store. execute takes the board and task ids, runs the MAX query once and returns the result
 * through its out parameter. The cursor definition is built once and shared by all instances. For
 * example, when ids 1, 2 and 4 are present the answer is 5, because gaps are not filled.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs {
public class prc_act_actividad_id : GXProcedure
{
   public prc_act_actividad_id( IGxContext context )
   {
      this.context = context;
      IsMain = false;
   }

   public void execute( long aP0_TABL_ID ,
                        long aP1_TARE_ID ,
                        out long aP2_TARE_ACT_ID )
   {
      this.AV8TABL_ID = aP0_TABL_ID;
      this.AV9TARE_ID = aP1_TARE_ID;
      // Zeroed so that the out value is defined before the query sets it.
      this.AV10TARE_ACT_ID = 0 ;
      initialize();
      executePrivate();
      aP2_TARE_ACT_ID=this.AV10TARE_ACT_ID;
   }

   void executePrivate( )
   {
      // The next activity id of the board's task: the highest one plus 1, or 1 when there is none.
      /* Using cursor P002M2 */
      pr_default.execute(0, new Object[] {AV8TABL_ID, AV9TARE_ID});
      // MAX yields exactly one row, whose value getResults copied into element 0 of the buffer
      // during execute. For example, a maximum of 3 gives 4.
      AV10TARE_ACT_ID = P002M2_A130TARE_ACT_ID[0] + 1;
      pr_default.close(0);
      cleanup();
   }

   public override void cleanup( )
   {
      exitApplication();
   }

   public override void initialize( )
   {
      // One-element arrays shared with the provider, which fills them through getResults: column
      // 1's value and its null flag.
      P002M2_A130TARE_ACT_ID = new long[1] ;
      P002M2_n130TARE_ACT_ID = new bool[] {false} ;
      // The helper does not override the data store name, so the default one is used.
      pr_default = new DataStoreProvider(context, new prc_act_actividad_id__default(),
         new Object[][] {
             new Object[] {
            P002M2_A130TARE_ACT_ID, P002M2_n130TARE_ACT_ID
            }
         }
      );
      context.Gx_err = 0;
   }

   private long AV8TABL_ID ;
   private long AV9TARE_ID ;
   private long AV10TARE_ACT_ID ;
   private IDataStoreProvider pr_default ;
   private long[] P002M2_A130TARE_ACT_ID ;
   private bool[] P002M2_n130TARE_ACT_ID ;
}

public class prc_act_actividad_id__default : DataStoreHelperBase, IDataStoreHelper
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
      Object[] prmP002M2;
      prmP002M2 = new Object[] {
      new ParDef("AV8TABL_ID",GXType.Int64,10,0) ,
      new ParDef("AV9TARE_ID",GXType.Int64,10,0)
      };
      def= new CursorDef[] {
          new CursorDef("P002M2", "SELECT MAX(TARE_ACT_ID) FROM TMTAREAS30 WHERE TABL_ID = :AV8TABL_ID AND TARE_ID = :AV9TARE_ID ",true, GxErrorMask.GX_NOMASK, false, this,prmP002M2,1, GxCacheFrequency.OFF ,false,true )
      };
   }

   public void getResults( int cursor ,
                           IFieldGetter rslt ,
                           Object[] buf )
   {
      switch ( cursor )
      {
            case 0 :
               ((long[]) buf[0])[0] = rslt.getLong(1);
               ((bool[]) buf[1])[0] = rslt.wasNull(1);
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
               // Positions 1 and 2 follow the ParDef order: board, then task.
               stmt.SetParameter(1, (long)parms[0]);
               stmt.SetParameter(2, (long)parms[1]);
               return;
      }
   }

}

}
