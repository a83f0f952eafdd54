/*
 * Inserts one audit row into AACTIVIDAD of the AFPrivado data store, stamped with the database's
 * current time. execute copies the five texts into fields, and initialize builds the provider over
 * the single insert cursor. executePrivate then reads the time, runs the insert with the six
 * values in parameter order and ends in cleanup, which commits. initialize must run before
 * executePrivate, because both the time and the insert go through pr_afprivado.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
public class apract_guardar_auditoria : GXProcedure
{
   public apract_guardar_auditoria( IGxContext context )
   {
      this.context = context;
      IsMain = false;
   }

   public void execute( string aP0_AActUsu ,
                        string aP1_AActUsuNom ,
                        string aP2_AActPgmNom ,
                        string aP3_AActPgmDes ,
                        string aP4_AActDes )
   {
      this.AV2AActUsu = aP0_AActUsu;
      this.AV3AActUsuNom = aP1_AActUsuNom;
      this.AV4AActPgmNom = aP2_AActPgmNom;
      this.AV5AActPgmDes = aP3_AActPgmDes;
      this.AV6AActDes = aP4_AActDes;
      initialize();
      executePrivate();
   }

   void executePrivate( )
   {
      // Read through pr_afprivado, so the stamp comes from the database that stores the row, not
      // from this machine's clock.
      A7AActFecha = DateTimeUtil.ServerNow( context, pr_afprivado);
      /* Using cursor P002O2 */
      pr_afprivado.execute(0, new Object[] {A7AActFecha, AV2AActUsu, AV3AActUsuNom, AV4AActPgmNom, AV5AActPgmDes, AV6AActDes});
      pr_afprivado.close(0);
      cleanup();
   }

   public override void cleanup( )
   {
      // A submitted call runs in a context of its own, whose caller commits nothing: the row is
      // committed here.
      context.CommitDataStores("apract_guardar_auditoria",pr_afprivado);
      exitApplication();
   }

   public override void initialize( )
   {
      // Placeholder until executePrivate overwrites it with the server time.
      A7AActFecha = DateTime.MinValue;
      // No result buffers are given, because the insert returns no columns.
      pr_afprivado = new DataStoreProvider(context, new apract_guardar_auditoria__afprivado(),
         new Object[][] {
             new Object[] {
            }
         }
      );
      context.Gx_err = 0;
   }

   private string AV2AActUsu ;
   private string AV3AActUsuNom ;
   private string AV4AActPgmNom ;
   private string AV5AActPgmDes ;
   private string AV6AActDes ;
   private DateTime A7AActFecha ;
   private IDataStoreProvider pr_afprivado ;
}

public class apract_guardar_auditoria__afprivado : DataStoreHelperBase, IDataStoreHelper
{
   public ICursor[] getCursors( )
   {
      cursorDefinitions();
      return new Cursor[] {
       new UpdateCursor(def[0])
    };
   }

   /// <summary>
   /// Static, so the definition is built once and shared by every instance; the null check in
   /// cursorDefinitions keeps it from being rebuilt.
   /// </summary>
   private static CursorDef[] def;

   private void cursorDefinitions( )
   {
      if ( def != null )
       return;
      Object[] prmP002O2;
      prmP002O2 = new Object[] {
      new ParDef("AACTFECHA",GXType.DateTime,8,5) ,
      new ParDef("AACTUSU",GXType.VarChar,20,0) ,
      new ParDef("AACTUSUNOM",GXType.VarChar,100,0) ,
      new ParDef("AACTPGMNOM",GXType.VarChar,100,0) ,
      new ParDef("AACTPGMDES",GXType.VarChar,100,0) ,
      new ParDef("AACTDES",GXType.VarChar,500,0)
      };
      def= new CursorDef[] {
          new CursorDef("P002O2", "INSERT INTO AACTIVIDAD(AACTFECHA, AACTUSU, AACTUSUNOM, AACTPGMNOM, AACTPGMDES, AACTDES) VALUES(:AACTFECHA, :AACTUSU, :AACTUSUNOM, :AACTPGMNOM, :AACTPGMDES, :AACTDES)", GxErrorMask.GX_NOMASK,prmP002O2)
      };
   }

   public override string getDataStoreName( )
   {
      // The name under which the provider looks this data store up in the context, instead of the
      // default one.
      return "AFPrivado";
   }

   /// <summary>
   /// Left empty because the only cursor is an insert with no result columns.
   /// </summary>
   public void getResults( int cursor ,
                           IFieldGetter rslt ,
                           Object[] buf )
   {
   }

   public void setParameters( int cursor ,
                              IFieldSetter stmt ,
                              Object[] parms )
   {
      switch ( cursor )
      {
            case 0 :
               // Positions 1 to 6 follow both the ParDef list and the order of the array built in
               // executePrivate. The lengths repeat those of the ParDefs.
               stmt.setDateTime(1, (DateTime)parms[0], false);
               stmt.setVarchar(2, (string)parms[1], 20, false);
               stmt.setVarchar(3, (string)parms[2], 100, false);
               stmt.setVarchar(4, (string)parms[3], 100, false);
               stmt.setVarchar(5, (string)parms[4], 100, false);
               stmt.setVarchar(6, (string)parms[5], 500, false);
               return;
      }
   }

}

}
